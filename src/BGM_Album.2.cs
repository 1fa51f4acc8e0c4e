using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Represents a group of album tracks as one playlist (aka album).
/// </summary>
public struct BGM_Album
{
    public AreaType AlbumAreaType { get; set; }
    public int AreaID { get; set; }
    public string AlbumTitle { get; set; }                  // Name for this Album field.

    public string AlbumArt_Path { get; set; }
    public string AlbumArt_File { get; set; }

    /// <summary>
    /// Copies of this struct share one list; a default instance leaves it null.
    /// </summary>
    public List<TrackData> TrackList;
}
