/// <summary>
/// A serializable class with no fields, so it stores no data.
/// </summary>
[System.Serializable]
public class LevelItemData
{
}
