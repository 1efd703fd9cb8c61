/*
 * Static helpers used across the game: running an action on each element, removing and searching
 * Transform children by name, weighted random index picking, line breaking, GB2312-to-Big5
 * conversion, string-to-int parsing, star icon toggling and share-text lookup. GetShareContext
 * reads StaticScore, so the score share message shows whatever value was stored there last. Scene
 * changes go through Unity's Destroy, which takes effect at the end of the frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

using Random = UnityEngine.Random;

public static class CommonTools
{
	/// <summary>
	/// Read by GetShareContext, which formats it with float ToString for the Countting share text.
	/// </summary>
	public static float StaticScore = 0;
	
	public static void ApplyAllItem<T>(this IEnumerable<T> collection, Action<T> action)
	{
		foreach (T item in collection)
		{
			action(item);
		}
	}
	
	/// <summary>
	/// 清楚指定对象的子对象
	/// </summary>
	public static void ClearChild(this Transform sourceGameObject)
	{
		int childCount = sourceGameObject.childCount;
		if (childCount > 0)
		{
			// Destroy only takes effect at the end of the frame, so childCount and the child
			// indexes stay unchanged while this loop runs.
			for (int i = childCount - 1; i >= 0; i--)
			{
				UnityEngine.Object.Destroy(sourceGameObject.GetChild(i).gameObject);
			}
		}
	}
	
	public static void ClearChild(this Transform sourceGameObject, string childName)
	{
		int childCount = sourceGameObject.childCount;
		if (childCount > 0)
		{
			for (int i = childCount - 1; i >= 0; i--)
			{
				Transform child = sourceGameObject.GetChild(i);
				if (child.name == childName)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// 寻找一个节点是否存在，包括二级目录
	/// </summary>
	private static Transform FindObject(Transform parent, string targetName)
	{
		// Depth-first search: each child's name is tested, then that child's whole subtree, before
		// the next sibling. The parent itself is never tested, and the first match in that order
		// is returned.
		Transform result = null;
		foreach (Transform item in parent)
		{
			if (item.name == targetName)
			{
				result = item;
				break;
			}
			result = FindObject(item, targetName);
			if (result != null)
			{
				break;
			}
		}
		return result;
	}
	
	/// <summary>
	/// 根据权重集合，获取集合的索引
	/// </summary>
	public static int GetRandomIndexByValue(this List<int> collection)
	{
		int sumValue = 0;
		foreach (int curvalue in collection)
		{
			sumValue += curvalue;
		}
		int resultIndex = 0;
		// Range with int arguments excludes the maximum. Weights [3,1,2] give a sum of 6 and a
		// value from 0 to 5, so 0–2 picks index 0, 3 picks 1, and 4–5 picks 2.
		int randomValue = UnityEngine.Random.Range(0, sumValue);
		for (int i = 0; i < collection.Count; i++)
		{
			randomValue -= collection[i];
			// If no weight is positive, the value never drops below zero and the default index 0
			// is returned.
			if (randomValue < 0)
			{
				resultIndex = i;
				break;
			}
		}
		return resultIndex;
	}
	
	/// <summary>
	///根据内容和每行块数，把内容转换为指定按钮的格式 
	/// </summary>
	public static string SwitchLine(string content, int lineNum)
	{
		string resultString = content;
		
		// With lineNum 4, "abcdefghij" becomes abcd, efgh, ij on three lines and "abcdef" becomes
		// abcd, ef. The third line keeps all remaining characters, however many.
		if (resultString.Length > lineNum * 2)
		{
			resultString = resultString.Substring(0, lineNum) + "\n" + resultString.Substring(lineNum, lineNum) + "\n" + resultString.Substring(lineNum * 2);
		}
		else if (resultString.Length > lineNum)
		{
			resultString = resultString.Substring(0, lineNum) + "\n" + resultString.Substring(lineNum);
		}
		return resultString;
	}
	
	public static void ChangeGameObjectAndItsChildLayer(GameObject target, string layerName)
	{
		// Children are changed before the object itself, so the whole hierarchy ends up on the
		// same layer.
		for (int i = 0; i < target.transform.childCount; ++i)
		{
			ChangeGameObjectAndItsChildLayer(target.transform.GetChild(i).gameObject, layerName);
		}
		target.layer = LayerMask.NameToLayer(layerName);
	}
	
	/// <summary>
	/// 简繁体转换
	/// </summary>
	public static string EncodeWords(string words)
	{
		Encoding big5 = Encoding.GetEncoding("big5");
		Encoding gb2312 = Encoding.GetEncoding("gb2312");
		
		//将字符串中的简体转为big5
		byte[] gbBytes = gb2312.GetBytes(words);
		// Characters with no Big5 mapping come out as the encoding's replacement character.
		byte[] big5Bytes = Encoding.Convert(gb2312, big5, gbBytes);
		return big5.GetString(big5Bytes);
	}
	
	/// <summary>
	/// 语言Enum类型转换为对应的词条
	/// </summary>
	public static string LanguageEnumToContentString(LanguageType type)
	{
		return PackageFactory.GetContentByID(((int)type).ToString());
	}
	
	public static int[] StringArrayToInArray(string[] theData)
	{
		int[] result = new int[theData.Length];
		for (int i = 0; i < theData.Length; i++)
		{
			// int.Parse throws on a non-numeric, out-of-range or null entry, so one bad entry
			// aborts the whole conversion.
			result[i] = int.Parse(theData[i]);
		}
		return result;
	}
	
	/// <summary>
	/// 星的数量对应
	/// </summary>
	public static void StarNum(int num, GameObject[] star, GameObject[] starBG)
	{
		// starBG must be at least as long as star. With num 2 and three stars, two stars show and
		// the third slot shows its background.
		for (int i = 0; i < star.Length; ++i)
		{
			if (i < num)
			{
				star[i].SetActive(true);
				starBG[i].SetActive(false);
			}
			
			else
			{
				star[i].SetActive(false);
				starBG[i].SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// 分享获取文案
	/// </summary>
	/// <returns>
	/// 返回分享文案
	/// </returns>
	public static string GetShareContext(ShareType type)
	{
		// SingleOrDefault throws if more than one row has the same ID, so share IDs must be
		// unique.
		string context = ConfigManager.Instance.ShareDB._dataTable.SingleOrDefault(item =>
		{
			return item.ID == ((int)type).ToString();
		}).Context;
		
		if (type == ShareType.LevelUp)
		{
			context = context.Replace("{0}", ObjectManager.MyPkgModel.Level.ToString());
		}
		else if (type == ShareType.Countting)
		{
			context = context.Replace("{0}", CommonTools.StaticScore.ToString());
		}
		
		return context;
	}
	
	/// <summary>
	/// 查询指定对象的子对象是否存在，包括二级目录
	/// </summary>
	public static bool RecursiveObjectExist(this Transform sourceGameObject, string targetName)
	{
		Transform childObject = FindObject(sourceGameObject, targetName);
		return childObject == null ? false : true;
	}
}
