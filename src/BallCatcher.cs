/*
 * Tracks whether the character holds a ball. The flag is set on Start and on game start. It is
 * also set when an object on layer 15 enters the trigger, which is then destroyed and announced
 * through EventManager, and an idle character plays IdleWithBall.
 */
using UnityEngine;

public class BallCatcher : MonoBehaviour {

	public bool isCatched;
	// Use this for initialization
	void Start () {
		isCatched = true;

        EventManager.OnGameStart += OnGameStart;
	}

    void OnDestroy()
    {
        EventManager.OnGameStart -= OnGameStart;
    }

    void OnGameStart()
    {
        isCatched = true;
        EventManager.NotifyOnCatchBall(true);
    }

    void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 15)
		{
			isCatched = true;
			EventManager.NotifyOnCatchBall(true);
            Destroy(other.gameObject);
			
            if (Character_FT.Instance.animState == Character_FT.AnimState.Idle)
            {
                Character_FT.Instance.tk2dSprite_char.Play("IdleWithBall");
            }
		}
	}
}
