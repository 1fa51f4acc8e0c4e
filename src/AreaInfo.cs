/*
 * A logic-free holder of public fields for one area: its ids, image and music paths, flags, and
 * event data.
 */
using System;
using BrireFen.WebApi;

public class AreaInfo
{
    public int AreaId;
    public string AreaImagePath;
    public string AreaImageFileName;
    public bool IsNew;
    public bool IsClear;
    public int NoteCount;
    public CharacterType[] AreaCharacterTypes;
    public BrireFen.WebApi.M_MUSIC MasterMusicData;
    public string AreaMusicPath;
    public string AreaMusicFileName;
    public int DayOfWeek;
    public int TypeOfEvent;
    /// <summary>
    /// Event start and end are kept as raw strings, and nothing here parses them.
    /// </summary>
    public string EventStart;
    public string EventEnd;
}
