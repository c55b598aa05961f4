/*
 * Fills fields of a MonoBehaviour with objects found under its transform, driven by this attribute
 * on those fields. The child name is either m_TargetName or the field name with every "m_"
 * removed. The field then gets the GameObject itself when it is typed GameObject, and otherwise
 * the component of the field's type. Init scans the declared fields, BindField handles one field,
 * and BindFieldWithFieldInfo uses the attribute it is called on.
 */
using System;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class BindTargetAttribute : PropertyAttribute
{
    public BindTargetAttribute(string TargetName)
    {
        m_TargetName = TargetName;
    }

    public string m_TargetName {
        get;
        set;
    }

    /// <summary>
    /// When true, the child name comes from the field name and m_TargetName is ignored, so field
    /// m_okBtn binds child okBtn.
    /// </summary>
    public bool m_findWithFieldName {
        get;
        set;
    }

    public static void Init(MonoBehaviour mb, string path = "")
    {
        Type currentType = mb.GetType();
        // DeclaredOnly limits binding to fields declared on the concrete type, so fields inherited
        // from a base behaviour are not bound.
        FieldInfo[] props = currentType.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        foreach (var fieldInfo in props) {
            var fieldAtts = fieldInfo.GetCustomAttributes(typeof(BindTargetAttribute), false) as BindTargetAttribute[];
            if (fieldAtts != null && fieldAtts.Length > 0) {
                BindTargetAttribute bindTargetAttri = fieldAtts[0];
                object bindTraget = null;
                // No separator is added between path and name, so path must carry its own:
                // "Panel/" plus "okBtn" looks up "Panel/okBtn".
                if (fieldInfo.FieldType != typeof(GameObject))
                    bindTraget = mb.transform.FindChild(path + (bindTargetAttri.m_findWithFieldName ? fieldInfo.Name.Replace("m_", string.Empty) : bindTargetAttri.m_TargetName)).GetComponent(fieldInfo.FieldType);
                else 
                    bindTraget = mb.transform.FindChild(path + (bindTargetAttri.m_findWithFieldName ? fieldInfo.Name.Replace("m_", string.Empty) : bindTargetAttri.m_TargetName)).gameObject;
                fieldInfo.SetValue(mb, bindTraget);
            }
        }
    }

    /// <summary>
    /// Binds one field relative to the behaviour's own transform, with no path prefix; a field
    /// without the attribute is left unchanged.
    /// </summary>
    public static void BindField(MonoBehaviour mb, FieldInfo infiledInfo)
    {
        FieldInfo[] props = new FieldInfo [] { infiledInfo };
        foreach (var fieldInfo in props) {
            var fieldAtts = fieldInfo.GetCustomAttributes(typeof(BindTargetAttribute), false) as BindTargetAttribute[];
            if (fieldAtts != null && fieldAtts.Length > 0) {
                BindTargetAttribute bindTargetAttri = fieldAtts[0];
                object bindTraget = null;
                if (fieldInfo.FieldType != typeof(GameObject))
                    bindTraget = mb.transform.FindChild(bindTargetAttri.m_findWithFieldName ? fieldInfo.Name.Replace("m_", string.Empty) : bindTargetAttri.m_TargetName).GetComponent(fieldInfo.FieldType);
                else 
                    bindTraget = mb.transform.FindChild(bindTargetAttri.m_findWithFieldName ? fieldInfo.Name.Replace("m_", string.Empty) : bindTargetAttri.m_TargetName).gameObject;
                fieldInfo.SetValue(mb, bindTraget);
            }
        }
    }

    /// <summary>
    /// This does the same lookup as BindField, but the settings come from this attribute instance
    /// rather than from attributes on the field. That lets it bind a field that carries none.
    /// </summary>
    public void BindFieldWithFieldInfo(MonoBehaviour mb, FieldInfo infiledInfo)
    {
        FieldInfo[] props = new FieldInfo [] { infiledInfo };
        foreach (var fieldInfo in props) {
            BindTargetAttribute bindTargetAttri = this;
            if (bindTargetAttri != null) {
                object bindTraget = null;
                if (fieldInfo.FieldType != typeof(GameObject))
                    bindTraget = mb.transform.FindChild(bindTargetAttri.m_findWithFieldName ? fieldInfo.Name.Replace("m_", string.Empty) : bindTargetAttri.m_TargetName).GetComponent(fieldInfo.FieldType);
                else 
                    bindTraget = mb.transform.FindChild(bindTargetAttri.m_findWithFieldName ? fieldInfo.Name.Replace("m_", string.Empty) : bindTargetAttri.m_TargetName).gameObject;
                fieldInfo.SetValue(mb, bindTraget);
            }
        }
    }
}
