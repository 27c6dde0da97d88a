/*
 * Tracks the stage index and its type, where the enum order gives Time 0, Monster 1 and Cutscene
 * 2. Next advances the index and looks up the new type in stageList.
 */
using System.Collections.Generic;
using UnityEngine;

public class Stage
{
    private enum StageType { Time, Monster, Cutscene };
    private List<int> stageList;
    private int stage_id, stage_type;

    public Stage()
    {
        stage_id = 0;
        stage_type = (int) StageType.Cutscene;
    }

    public Stage(int id, int type)
    {
        stage_id = id;
        stage_type = type;
    }

    public void Next()
    {
        stage_id++;
        stage_type = stageList[stage_id];
    }
}
