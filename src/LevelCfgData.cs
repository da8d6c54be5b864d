/*
 * Loads level rows into datas and converts three text coordinates per row into Vector3 values.
 * Lookups go by id through binary search or by row index, and GetDatasCount gives the bound for
 * index access.
 */
using System;
using UnityEngine;

//此代码由工具CfgTool自动生成，修改后可能会被覆盖，请避免直接手动修改代码
public class LevelCfgData
{
    //主轴，等级
    public int m_Id;
    //所属作战场地
    public int m_ThemeId;
    //道具预制体_老的资源需要改名为强引用
    public string m_ThemeName;
    //地图ID
    public int m_SceneId;
    //初始球的位置
    public string m_InitBallPos;
    /// <summary>
    /// Stays zero until TransformData fills it from m_InitBallPos.
    /// </summary>
    public Vector3 initBallPosVec;
    //洞口的位置
    public string m_HolePos;
    public Vector3 m_HolePosVec;
    //最开始拿的球杆
    public int m_StandClub;
    //洞口半径
    public int m_HoleTh;
    //初始化落点区域
    public string m_InitLandingPoint;
    public Vector3 initLandingPointVec;
    //关卡场景对象:用,分割
    public string m_ScenesName;
    //描述
    public int m_DesId;
    //表格记录数目
    private static int NUM = 73;
    //所有表格数据
    public static LevelCfgData[] datas;

    public static void Clear()
    {
        datas = null;
    }

    public static void LoadData()
    {
        //Clear previous data.
        Clear();

        try
        {
            string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("LevelCfg");
            if (document == null || document.Length == 0)
                return;

            document[1] = document[1].Replace(",", "");
            int count = System.Convert.ToInt32(document[1]);
            if (datas == null || count != NUM)
            {
                datas = new LevelCfgData[count];
                NUM = count;
            }

            object[] parsedData = ParseData.ParseObjects(new LevelCfgData().GetType(), document, 2, count);
            for (int i = 0; i < parsedData.Length; ++i)
            {
                datas[i] = (LevelCfgData)parsedData[i];

                TransformData(datas[i]);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e);
        }
    }

    public static void TransformData(LevelCfgData data)
    {
        // Each coordinate is stored as "x_y_z" in ten-thousandths: "15000_0_-20000" becomes (1.5,
        // 0, -2).
        string[] spilt = data.m_InitBallPos.Split('_');
        // float.Parse yields a float, so the division by 10000 keeps the fraction.
        data.initBallPosVec.x = float.Parse(spilt[0]) / 10000;
        data.initBallPosVec.y = float.Parse(spilt[1]) / 10000;
        data.initBallPosVec.z = float.Parse(spilt[2]) / 10000;

        // The hole position uses the same layout and scale.
        string[] spilt2 = data.m_HolePos.Split('_');
        data.m_HolePosVec.x = float.Parse(spilt2[0]) / 10000;
        data.m_HolePosVec.y = float.Parse(spilt2[1]) / 10000;
        data.m_HolePosVec.z = float.Parse(spilt2[2]) / 10000;

        // The landing point also uses this layout; a string with fewer than three parts throws,
        // and LoadData catches and logs the error.
        string[] spilt3 = data.m_InitLandingPoint.Split('_');
        data.initLandingPointVec.x = float.Parse(spilt3[0]) / 10000;
        data.initLandingPointVec.y = float.Parse(spilt3[1]) / 10000;
        data.initLandingPointVec.z = float.Parse(spilt3[2]) / 10000;
    }

    //Enhance: 改成二分查找
    public static LevelCfgData GetDataById(int id)
    {
        // Binary search over datas, so rows must stay sorted by ascending m_Id.
        int start = 0;
        int end = datas.Length - 1;
        while ((start <= end))
        {
            int index = start + ((end - start) >> 1);
            if (datas[index].m_Id == id)
            {
                return datas[index];
            }
            else if (datas[index].m_Id > id)
            {
                end = index - 1;
            }
            else
            {
                start = index + 1;
            }
        }

        return null;
    }

    //获得Datas行数.
    public static int GetDatasCount()
    {
        return datas.Length;
    }

    //获得第index个关卡对象, index按照Datas行序遍历.
    public static LevelCfgData GetDataByIndex(int index)
    {
        // Goes by row order, not id: index must lie between 0 and GetDatasCount() - 1.
        return datas[index];
    }

    public string toString()
    {
        // Holds only the id, for example " m_id=5".
        string debugLog = " m_id=" + m_Id;
        return debugLog;
    }
}
