using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One step of a Mission: counted in on init, made the current target on start, and on completion
/// counted done so the mission starts the step after it.
/// </summary>
public class MissionNode : MonoBehaviour
{
    public string nodeName;
    public bool isActive;
    public List<EasyPrefabsStringData> exData = new List<EasyPrefabsStringData>();

    public virtual void MissionInit()
    {
        NodeCalculate.GetInstance.SumNode();
    }

    public virtual void MissionStart()
    {
        isActive = true;
        CarParkGameRule.single.nowNodeTarget = transform;
    }

    public virtual void MissionComplete()
    {
        isActive = false;
        NodeCalculate.GetInstance.NodeChange();
        CarParkGameRule.single.ingameMission.NextNode(this);
    }

    /// <summary>
    /// Subclasses register the settings to save after this clears the list.
    /// </summary>
    public virtual void GetExData()
    {
        exData.Clear();
    }

    public void RegisterValue<T>(T value, string name)
    {
        exData.Add(new EasyPrefabsStringData { Name = name, value = System.Convert.ToString(value, CultureInfo.InvariantCulture) });
    }

    /// <summary>
    /// Loads each public bool, int, float or string field named by an entry; other types are left
    /// to the subclass.
    /// </summary>
    public virtual void SetExData(List<EasyPrefabsStringData> list)
    {
        foreach (EasyPrefabsStringData data in list)
        {
            System.Reflection.FieldInfo field = GetType().GetField(data.Name);
            if (field != null && (field.FieldType == typeof(bool) || field.FieldType == typeof(int) || field.FieldType == typeof(float) || field.FieldType == typeof(string)))
            {
                field.SetValue(this, System.Convert.ChangeType(data.value, field.FieldType, CultureInfo.InvariantCulture));
            }
        }
    }
}
