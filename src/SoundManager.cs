using UnityEngine;

/// <summary>
/// The music clip playing now, so callers replace the music only when another clip plays.
/// </summary>
public static class SoundManager
{
    public static SOUND_CLIP currentMusicClip;
}
