/// <summary>
/// One saved setting of a mission step, as a name and its value in text.
/// </summary>
[System.Serializable]
public class EasyPrefabsStringData
{
    public string Name;
    public string value;
}
