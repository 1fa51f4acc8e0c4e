/*
 * Holds no data; its only constructor takes no arguments and does nothing.
 */
using UnityEngine;
using BrireFen.WebApi;
using BrireFen;

public class SettingModel
{
    public SettingModel()
    {
    }
}
