/*
 * The level editor's state and the records of the level being edited: SetDatas takes the level that
 * XMLFileCommand opened into the editor, placing an object for each record at its position (saving
 * takes positions from these objects).
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class MyInPut
{
    /// <summary>
    /// The editor starts in the level picker.
    /// </summary>
    public static EditStatus MyEditorState = EditStatus.SelecttingGameLevel;
    public static List<PhysicalItemData> PhysicalItems { get; private set; }
    /// <summary>
    /// The transfiguration, non-transfiguration, gain and letter items (XMLHandler.BaseItemDatas).
    /// </summary>
    public static List<ItemData> Items { get; private set; }
    public static List<ItemGroupData> CoinGroupItems { get; private set; }
    public static List<ItemGuideData> GuideItems { get; private set; }

    /// <summary>
    /// Takes the records of XMLFileCommand's opened level into the editor.
    /// </summary>
    public static void SetDatas()
    {
        XMLHandler level = XMLFileCommand.Instance.CurrentLevelXML;
        PhysicalItems = level.PhysicalItemsData;
        Items = new List<ItemData>(level.BaseItemDatas);
        CoinGroupItems = level.CoinGroupItemHoleDatas;
        GuideItems = level.GuideItemHoleDatas;
        foreach (PhysicalItemData data in PhysicalItems)
        {
            data.Object = Place(data.ID, data.PosX, data.PosY);
        }
        foreach (ItemData data in Items.Concat(CoinGroupItems).Concat(GuideItems))
        {
            data.Object = Place(data.ID, data.PosX, data.PosY);
        }
    }

    private static GameObject Place(int id, float x, float y)
    {
        GameObject placed = new GameObject(id.ToString());
        placed.transform.position = new Vector3(x, y, 0f);
        return placed;
    }
}
