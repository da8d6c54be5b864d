using UnityEngine;

/// <summary>
/// Test time.
/// </summary>
public class TestTime : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{


		// The input holds two [time]...[-] tags, and the whole converted string is logged.
		string str = "AAAAAAAA  [time]1535522181000[-] BBBBB  [time]1531522181000[-] CCCCC";

		string changeStr =NotifyUtil.ReplaceLocalTime(str);

		Debug.LogError(changeStr);


		BetterList<string> list1 = new BetterList<string>();

		str = "AAAA [end_time]1538522181000[-] BBBB [end_time]1538572181000[-] CCC";

		// list1 is filled from the [end_time] tags in str, and each entry is then logged.
		NotifyUtil.SetEndTimeFlagList(str, list1);

		for (int i = 0; i < list1.size; ++i)
		{
			Debug.LogError(list1[i]);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
