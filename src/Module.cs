/*
 * Tracks a dungeon piece. Awake counts each spawned module on DungeonMaster.Instance, so
 * DungeonMaster must have run Awake first. Start then picks one of three piece prefabs at random.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Module : MonoBehaviour {

    public Transform module,
                    turnLeft,
                    turnRight,
                    spawnNextNorth,
                    spawnNextSouth,
                    spawnNextEast,
                    spawnNextWest,
                    chosenModule,
                    chosenModuleNoRight;


    void Awake() {
        DungeonMaster.Instance.modulesSpawned++;
    }

    // Use this for initialization
    void Start() {
        
        List<Transform> list = new List<Transform>();
        list.Add(module);
        list.Add(turnLeft);
        list.Add(turnRight);
        // Integer Random.Range(0, 3) returns 0, 1 or 2, so each of the three entries is equally
        // likely.
        chosenModule = list[UnityEngine.Random.Range(0, 3)];

        if (DungeonMaster.Instance.modulesSpawned < DungeonMaster.Instance.maxModules)
        {
        }
        

    }
}
