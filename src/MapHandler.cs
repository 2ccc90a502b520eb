/*
 * Provides private helpers that read a text file into one string and parse that string with
 * SimpleJSON. It also has a static slot for an array of parsed map nodes.
 */
using SimpleJSON;
using System.IO;
using UnityEngine.UI;
using UnityEngine;

public class MapHandler : MonoBehaviour {
	#region: member variables
	private TextAsset[] currentLevelList;
	private TextAsset mytxtData;
	private string[] currentLevelListText;
	private string mytxtDataText;
    /// <summary>
    /// Static, so one array is shared by every MapHandler and can be read without an instance.
    /// </summary>
    public static JSONNode[] jsonMapList;

    #endregion

    #region: Public API

    // Use this for initialization
    void Start () {
		
    }

    #endregion
    #region: Help functions
    /// <summary>
    /// Reads line by line and appends each line with no separator, so the returned text has all
    /// line breaks removed.
    /// </summary>
    private string readTextFile(string file_path)
    {
        StreamReader inp_stm = new StreamReader(file_path);

        string inp_ln = string.Empty;
        string data = string.Empty;
        while (!inp_stm.EndOfStream)
        {
            inp_ln = inp_stm.ReadLine();
            data += inp_ln;
        }

        inp_stm.Close();
        return data;
    }

    private JSONNode ProcessInboundData(string data)
    {
        return JSON.Parse(data);
    }
    #endregion
}
