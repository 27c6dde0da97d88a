/*
 * Serializable wave data, editable in the Inspector: enemy objects, counts and a rate.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TD_Wave
{
    public List<GameObject> enemyList;
    public List<int> countList;
    public float rate;
}
