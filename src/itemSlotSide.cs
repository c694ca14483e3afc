/*
 * Hides this sprite in every frame where the scroller's float index equals setIndex, and shows it
 * otherwise.
 */
using UnityEngine;

public class itemSlotSide : MonoBehaviour
{

    public SpriteScroller2 mSpriteScroller2;

    public float setIndex;

	private SpriteRenderer mSpriteRenderer;
	void Start ()
	{
		mSpriteRenderer = GetComponent<SpriteRenderer>();
	}
    private void Update()
    {
        // Exact float equality: with setIndex 2, the sprite hides at an index of 2.0 but not at
        // 1.99.
        if (mSpriteScroller2._floatIndex == setIndex)
        {
            mSpriteRenderer.enabled = false;
        }
        else
        {
            mSpriteRenderer.enabled = true;
        }

    }
}
