/*
 * Serializable holder for an array of water GameObjects, so it can be edited in the Inspector.
 */
using UnityEngine;
using System;

[Serializable]
public class WaterItem
{
        public GameObject[] Water;
}
