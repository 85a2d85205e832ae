/*
 * Listens for power-up events and spawns the matching effect prefab for a super ball, a wide
 * basket or a slow board.
 */
using UnityEngine;

public class PropertyEffectUI : MonoBehaviour
{
    public Transform effectUI_SuperBall;
    public Transform effectUI_WideBasketry;
    public Transform effectUI_SlowBoard;

	// Use this for initialization
	void Start () {
        // Removed again in OnDestroy, so a destroyed instance receives no events.
        EventManager.OnGetPropertyBasketry += OnGetPropertyBasketry;
	}

    void OnDestroy () {
        EventManager.OnGetPropertyBasketry -= OnGetPropertyBasketry;
    }
	
    private void OnGetPropertyBasketry(Board.BoardType boardType)
    {
        // Board types other than these three spawn nothing. The spawned copies are given no parent
        // here.
        switch( boardType )
        {
            case Board.BoardType.Super:
                Instantiate(effectUI_SuperBall);
                break;
            case Board.BoardType.Wide:
                Instantiate(effectUI_WideBasketry);
                break;
            case Board.BoardType.Slow:
                Instantiate(effectUI_SlowBoard);
                break;
        }
    }
}
