/*
 * Shows the player's lap and race position. A coroutine ranks all WaypointProgressTrackers by
 * progress distance once a second and writes each rank into its pos, which Update reads for the
 * player.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Utility;
using UnityEngine.UI;
using System;
using System.Collections.Generic;



public class RaceManager : MonoBehaviour {

    public enum RaceType
    {
        Race,
        Drift,
        Elimination,
        Checkpoint
    }

    WaypointCircuit circuit;
    WaypointProgressTracker progress;

    public RaceType type = RaceType.Race;
    public int position = 0;
    public int laps = 1;
    public int maxlaps;

    public int maxposition;

    public Text t_Lap;
    public Text t_pos;

    GameObject player;

    WaypointProgressTracker[] trackers;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        progress = player.GetComponent<WaypointProgressTracker>();
        circuit = FindObjectOfType<WaypointCircuit>();
        trackers = FindObjectsOfType<WaypointProgressTracker>();
        maxposition = trackers.Length;

        StartCoroutine(pos());


    }

    // Update is called once per frame
    void Update()
    {

        // Whole circuits covered plus one: 2500 progress on a circuit 1000 long gives lap 3.
        laps = (int)(progress.progressDistance / circuit.Length) + 1;
        position = progress.pos;
        t_Lap.text = laps + "/" + maxlaps;
        t_pos.text = position + "/" + maxposition;
    }

    IEnumerator pos()
    {
        Array.Sort(trackers, (w1, w2) => w1.progressDistance.CompareTo(w2.progressDistance));
        for (int a = 0; a < trackers.Length; a++)
        {
            // Sorted ascending, so the last entry, furthest along, gets 1 and the least advanced
            // gets the tracker count.
            trackers[a].pos = trackers.Length - a;
        }
        yield return new WaitForSeconds(1f);
        // Starts a fresh copy and lets this one end, so the ranking repeats every second.
        StartCoroutine(pos());
    }
}
