/*
 * Copies every public field of the source's runtime type onto this object by reflection; private
 * fields and properties are skipped.
 */
using UnityEngine;
using System.Reflection;

public class PkgDataBase
{

    public void Update(PkgDataBase pkgData) 
    { 
        FieldInfo[] fields= pkgData.GetType().GetFields();//获取实例的类型对象  

        foreach (FieldInfo field in fields)  
        {
            field.SetValue(this, field.GetValue(pkgData));  
        }  
    }
}
