/*
 * Turns a RET_TYPE value into display text by reflection. It finds the enum member with the same
 * name and returns that member's DescriptionAttribute text, or the plain enum name when the member
 * has none.
 */
using System;
using System.Reflection;
using System.ComponentModel;

public static class Extensions
{
	public static string Message(this RET_TYPE type)
	{
		string message = type.ToString();
		MemberInfo[] memberList = typeof(RET_TYPE).GetMembers();
		foreach (var member in memberList)
		{
			if (member.Name == type.ToString())
			{
				Attribute[] attributeList = Attribute.GetCustomAttributes(member);
				foreach (var attri in attributeList)
				{
					if (attri.GetType() == typeof(DescriptionAttribute))
					{
						message = ((DescriptionAttribute)attri).Description;
						break;
					}
				}
			}
		}
		return message;
	}
}
