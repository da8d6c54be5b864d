/*
 * Keeps a local copy of the player's club suits from a protobuf CCClubSuitData. Update replaces
 * the current suit id, start id and suit list, and the lookup methods find the suit whose SuitId
 * equals CurId. Each CCClubSuitItemLocal copies a suit's club ids and levels into lists, and
 * Gen_CCClubSuitItem can build an equivalent protobuf item back from them.
 */
using System.Collections.Generic;
using UnityEngine;

public class CCClubSuitDataLocal {
    public int CurId = 0;
    public int StartId = 0;
    public IList<CCClubSuitItemLocal> Suits = new List<CCClubSuitItemLocal>();

    public CCClubSuitDataLocal() {

    }

    public void Update(com.golf.proto.CCClubSuitData clubSuitData) {
        CurId = clubSuitData.CurId;
        // Clearing first makes repeated updates replace the suits instead of appending to them.
        Suits.Clear();
        for (var i = 0; i < clubSuitData.SuitsCount; i++) {
            var suit = new CCClubSuitItemLocal(clubSuitData.GetSuits(i));
            Suits.Add(suit);
        }
        StartId = clubSuitData.StartId;
    }

    public CCClubSuitItemLocal GetSuitItemLocal() {
        for (var i = 0; i < Suits.Count; i++) {
            if (Suits[i].SuitId == CurId) {
                return Suits[i];
            }
        }
        // Null when no suit matches CurId, which includes the state before any Update.
        return null;
    }

    public IList<int> GetEquipedClubIds() {
        var clubSuitItem = this.GetSuitItemLocal();
        // This assumes that a suit matching CurId exists, because the lookup result is
        // dereferenced without a check.
        return clubSuitItem.ClubIds;
    }

    public int GetSelectSuitIndex() {
        for (var i = 0; i < Suits.Count; i++) {
            if (Suits[i].SuitId == CurId) {
                return i;
            }
        }
        // Falls back to index 0 when nothing matches, which cannot be told apart from selecting
        // the first suit.
        return 0;
    }
}

public class CCClubSuitItemLocal {
    public int SuitId = 0;
    public IList<int> ClubIds = new List<int>();
    public IList<int> ClubLvs = new List<int>();

    public CCClubSuitItemLocal(com.golf.proto.CCClubSuitItem clubSuitItem) {
        SuitId = clubSuitItem.SuitId;
        ClubIds.Clear();
        for (var i = 0; i < clubSuitItem.ClubIdsCount; i++) {
            ClubIds.Add(clubSuitItem.GetClubIds(i));
        }

        ClubLvs.Clear();
        for (var i = 0; i < clubSuitItem.ClubLvsCount; i++) {
            ClubLvs.Add(clubSuitItem.GetClubLvs(i));
        }
    }

    public com.golf.proto.CCClubSuitItem Gen_CCClubSuitItem() {
        var builderCCClubSuitItem = com.golf.proto.CCClubSuitItem.CreateBuilder()
            .SetSuitId(this.SuitId)
            .AddRangeClubIds(this.ClubIds)
            .AddRangeClubLvs(this.ClubLvs);
        return builderCCClubSuitItem.Build();
    }
}
