/*
 * Two enums give on/off states integer values: on is 1 and off is 0.
 */
using UnityEngine;
public enum AudioState
{
    turnOn = 1,
    turnOff = 0
}
public enum ReviewState:int
{
    On = 1,
    Off = 0,
}
