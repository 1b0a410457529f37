/*
 * Drives crowd audio through the single AudioSource on this object. Goal, win and reaction clips
 * replace whatever is playing and play once. Loop, when called, plays the shot clip for a
 * dangerous goal shot, or otherwise restarts the looping background once nothing is playing.
 * system, ball and the teams are set from code rather than the inspector.
 */
using UnityEngine;

public class ViewerController : MonoBehaviour
{
    public AudioClip background;
    public AudioClip cheer;
    public AudioClip homeGoal;
    public AudioClip awayGoal;
    public AudioClip effectiveAttack;
    public AudioClip effectiveShot;
    public AudioClip reaction;
    public AudioClip winner;

    [HideInInspector]
    public GameSystem system;
    [HideInInspector]
    public BaseBall ball;
    [HideInInspector]
    public BaseTeam homeTeam;
    [HideInInspector]
    public BaseTeam awayTeam;

    float _lastShotPlayTime = 0f;

    public bool isPlaying(AudioClip clip)
    {
        return GetComponent<AudioSource>().clip == clip && GetComponent<AudioSource>().isPlaying;
    }
    
    public void StopSounds(){
        GetComponent<AudioSource>().Stop();
    }
    
    public void PlayHomeGoalSound(){
        GetComponent<AudioSource>().clip = homeGoal;
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Play();
    }
    
    public void PlayAwayGoalSound(){
        GetComponent<AudioSource>().clip = awayGoal;
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Play();
    }
    
    public void PlayWinnerSound(){
        GetComponent<AudioSource>().clip = winner;
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Play();
    }

    public void PlayReactionSound()
    {
        GetComponent<AudioSource>().clip = reaction;
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Play();
    }

    public void Loop(){
		// Client mode reads the networked ball speed instead of the local one.
		float speed = Game.IsClientMode() ? ball.speedNetwork : ball.speed;

        // The shot clip plays at most once every 15 seconds, and only for a loose goal shot that
        // is faster than 15, lower than 4 and within 8 of the goal centre of the owner's rival
        // zone. A shot 20 s after the last clip qualifies; one 10 s after does not.
        if (Time.time - _lastShotPlayTime > 15f && ball.shotInf.lastShotType == ShotType.goalShot && ball.isUnowned && speed > 15f && ball.height < 4f && ball.Distance(ball.owner.rivalZone.goalCentre) < 8f)
        {
            _lastShotPlayTime = Time.time;
            GetComponent<AudioSource>().clip = effectiveShot;
            GetComponent<AudioSource>().loop = false;
            GetComponent<AudioSource>().Play();
        } else if (!GetComponent<AudioSource>().isPlaying) {
            GetComponent<AudioSource>().clip = background;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();
        }
	}
}
