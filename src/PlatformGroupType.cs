/*
 * Names the four themed groups a platform can belong to.
 */
using UnityEngine;

public enum PlatformGroupType { Grass, Winter,Common,Fire}
