/*
 * Stores the server config and, on each sync, recomputes the tournament and league scales derived
 * from it.
 */
using UnityEngine;
using com.golf.proto;

public class ConfigInfo
{
    public ConfigInfo()
    {
    }

    public static CCConfig config;
    public static void SyncConfig( CCConfig ccConfig)
    {
    	config = ccConfig;
		TnmtTypeCfgData.UpdateReverseTimeByScale();
		TnmtTypeCfgData.UpdatePrmtRankScale();
		LeagueCfgData.UpdateZoneRankScale();
    }
    
    public static int GetTcpThreadSleepTime(){
    	int time = 10;
    	if(config!=null){
    		time = config.TcpThreadSleepTime;
    	}
        // No config yields 10; a configured 250 clamps to 100.
        return Mathf.Clamp(time, 10, 100); //从容错性，纠错性 提高容错
    }
}
