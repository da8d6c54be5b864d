/*
 * Holds the four values that identify a tournament (period, grade, type and nth). It checks
 * whether a server spec, or a status and state pair, refers to the same tournament by comparing
 * all four values.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class TnmtSpecLocal {
    public int grade = 0;
    public int type = 0;
    public int nth = 0;
    public int periodId = 0;

    public TnmtSpecLocal() {
    }

    public void Set(int pPeriod, int pGrade, int pType, int pNth){
        periodId = pPeriod;
        grade = pGrade;
        type = pType;
        nth = pNth;
    }

    public bool IsSame(com.golf.proto.CCTournamentSpec spec) {
        return IsSame(spec.PeriodId, spec.Grade, spec.Type, spec.Nth);
    }

    public bool IsSame(com.golf.proto.CCTournamentStatus tnmtStatus, com.golf.proto.CCTournamentState tnmtState) {
        // Period and grade are taken from the status, while type and nth are taken from the state.
        return IsSame(tnmtStatus.PeriodId, tnmtStatus.Grade, tnmtState.Type, tnmtState.Nth);
    }

    public bool IsSame(int pPeriod, int pGrade, int pType, int pNth) {
        if (periodId == pPeriod && grade == pGrade && type == pType && nth == pNth)
            return true;
        else
            return false;
    }

    public void DebugString() {
        // Joined in period, grade, type, nth order, for example 3,1,2,0, and logged at error
        // level.
        string log = periodId + "," + grade + "," + type + "," + nth;
        UnityEngine.Debug.LogError(log);
    }
}
