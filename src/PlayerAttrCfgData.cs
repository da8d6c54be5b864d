/*
 * Loads the "PlayerAttrCfg" CSV and converts each row's string fields into vectors, collider
 * values and frame lists. Positions, scales and collider numbers are stored in the file as values
 * 100 times larger than the values used in code. GetDataByPlayerId returns the first row for a
 * player id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAttrCfgData
{
	public int m_Id;
	public int m_Player;
	public string m_UIPos;
	public Vector3 uiPos;
	public string m_LocalScale;
	public Vector3 localScale;
	public string m_Collide;
	public Vector3 collideCenter;
	public float collideRadiu;
	public float collideHeight;
	public string m_StrickFrame;
	public IList<int> strickFrameList;
	public string m_SwingAudioFrame;
	public IList<int> swingAudioFrameList;
	public int m_UISwingClub;
	public int m_Anim;
	public string m_SwingPoint;
	public Vector3 swingPointLocalPos;
	public string m_PutterPoint;
	public Vector3 putterPointLocalPos;

	public static PlayerAttrCfgData[] datas;

	private static int NUM = 2;

	public static void Clear()
	{
		datas = null;
	}

    public static void LoadData()
    {
        Clear();

        try
        {
            string[] txtLines = TxtReadUtil.ReadExternalCSVFileBySplit("PlayerAttrCfg");
            if (txtLines == null || txtLines.Length == 0)
            {
                return;
            }

            // Row 1 holds the row count and data starts at row 2; any parse error stops the load
            // and is logged.
            txtLines[1] = txtLines[1].Replace(",", string.Empty);
            int count = System.Convert.ToInt32(txtLines[1]);
            if(datas == null || count != NUM)
            {
                datas = new PlayerAttrCfgData[count];
                NUM = count;
            }

            PlayerAttrCfgData mould = new PlayerAttrCfgData();
            object[] os = ParseData.ParseObjects(mould.GetType(), txtLines, 2, count);
            for (int i = 0; i < os.Length; ++i)
            {
                datas[i] = (PlayerAttrCfgData)os[i];
                TransformData(datas[i]);
            }

        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
        }
    }

	public static void TransformData(PlayerAttrCfgData data)
	{
		// Each vector is divided by 100 after parsing. The `* 0.01f` lines below give the same
		// scaling.
		data.uiPos = CSVParseUtil.ParseVec3(data.m_UIPos) / 100f;
		data.localScale = CSVParseUtil.ParseVec3(data.m_LocalScale) / 100f;
		// m_Collide needs five '_'-separated numbers: centre x, y and z, then radius, then height.
		// For example, "0_90_0_30_180" gives a centre of (0, 0.9, 0), a radius of 0.3 and a height
		// of 1.8. Fewer parts throw an index error.
		string[] collides = data.m_Collide.Split('_');
		data.collideCenter.x = float.Parse(collides[0]) / 100f;
		data.collideCenter.y = float.Parse(collides[1]) / 100f;
		data.collideCenter.z = float.Parse(collides[2]) / 100f;
		data.collideRadiu = float.Parse(collides[3]) / 100f;
		data.collideHeight = float.Parse(collides[4]) / 100f;
		data.strickFrameList = CSVParseUtil.parseIntList(data.m_StrickFrame);
		data.swingAudioFrameList = CSVParseUtil.parseIntList(data.m_SwingAudioFrame);
		data.swingPointLocalPos = CSVParseUtil.ParseVec3(data.m_SwingPoint) * 0.01f;
		data.putterPointLocalPos = CSVParseUtil.ParseVec3(data.m_PutterPoint) * 0.01f;
	}

	/// <summary>
	/// Linear scan returning the first row whose m_Player matches, or null if none does.
	/// </summary>
	public static PlayerAttrCfgData GetDataByPlayerId(int playerId)
	{
		for (int i = 0; i < datas.Length; i++)
		{
			if (datas[i].m_Player == playerId)
			{
				return datas[i];
			}
		}
		return null;
	}

}
