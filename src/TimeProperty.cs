/*
 * Holds one shared static time step, 0.015, that any code may read or change.
 */
using UnityEngine;

public class TimeProperty
{
    public static float deltaTime = 0.015f;
}
