/// <summary>
/// Relays each call it receives to the method of the same name on the Player given to SetPlayer, so
/// animation and audio cues raised on this object reach that Player. SetPlayer has to run before
/// any of these calls arrive, because every relay method calls straight into the stored player.
/// </summary>
public class PlayerSkeletonSc : UnityEngine.MonoBehaviour
{
    Player player;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void SetPlayer(Player player)
    {
        this.player = player;
    }

    void SwingAnimEvent()
    {
        player.SwingAnimEvent();
    }

    void PutterAnimEvent()
    {
        player.PutterAnimEvent();
    }

    public void StartSwingAnimEvent()
    {
        player.StartSwingAnimEvent();
    }

    public void FinishSwingAnimEvent()
    {
        player.FinishSwingAnimEvent();
    }

    public void StartPutterAnimEvent()
    {
        player.StartPutterAnimEvent();
    }

    public void FinishPutterAnimEvent()
    {
        player.FinishPutterAnimEvent();
    }

    public void Play_Swing_1_Audio()
    {
        player.Play_Swing_1_Audio();
    }

    public void Play_Swing_2_Audio()
    {
        player.Play_Swing_2_Audio();
    }

    public void Play_Swing_3_Audio()
    {
        player.Play_Swing_3_Audio();
    }
}
