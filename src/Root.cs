using System;

[Serializable]
/// <summary>
///  读取名称
/// </summary>
public class Root
{

    /// <summary>
    /// The field name must match the JSON key for JsonUtility to fill it.
    /// </summary>
    public string[] names;
    }
