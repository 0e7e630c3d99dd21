// Stand-in for the JMF match-3 framework: no board and no pieces, only what the scripts read.
// JMFUtils.gm is the level's game manager; its score is what matches would set (the example's
// `score` command sets it).
using UnityEngine;

public class GameManager
{
    public long score;
}

public static class JMFUtils
{
    public static GameManager gm;
}

public class AudioPlayer : MonoBehaviour
{
    public bool enableSoundFX;
}
