// Stand-in for UFE's fighter controller and battle GUI: the sub-state a fighter is in (set by the
// host, as a fight would) and the GUI's two gauge meters.
using UnityEngine;
using UnityEngine.UI;

public enum SubStates { Resting, Stunned, Blocking }

public class ControlsScript : MonoBehaviour
{
    public SubStates currentSubState;
}

public class DefaultBattleGUI : MonoBehaviour
{
    public static DefaultBattleGUI Share;
    public PlayerGUI player1GUI = new PlayerGUI();
    void Awake() { Share = this; }
}

public class PlayerGUI
{
    public Image gaugeMeter;
    public Image gaugeMeter2;
}
