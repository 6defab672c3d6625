/*
 * Each frame, slides this object left while a race runs, reading start, crash and lap flags from
 * whichever player controller the loaded scene uses.
 */
using UnityEngine;

public class endlessTranslate : MonoBehaviour
{
    public Transform childplayer;
    bool playerCrashed, isboost;
    Vector3 startingPosition;
    bool start;

    public Transform player;
    bool lapclear;

    void Start()
    {
    }

    void Update()
    {
        // Scenes matching neither pair of names leave all three flags false, so nothing moves.
        if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
        {
            start = endlessmodeControl.startGame;
            playerCrashed = player.GetComponent<endlessmodeControl>().crash;
            lapclear = player.GetComponent<endlessmodeControl>().lapcompleted;
        }
        if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
        {
            start = endlessTallguyControl.startGame;
            playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
            lapclear = player.GetComponent<endlessTallguyControl>().lapcompleted;
        }
        // Movement also halts when the opponent has crashed or is playing its death animation.
        if (start && !playerCrashed && !lapclear && !childplayer.GetComponent<Opponentendless>().crashed && endlessmodeGraphics.gameMode == "Idle" && !childplayer.animation.IsPlaying("death"))
        {
            // 45 units per second; at 0.02 s per frame that is 0.9 units.
            transform.Translate(Vector3.left * 45f * Time.deltaTime);
        }
    }
}
