/*
 * A number dial whose value indexes numberMark and wraps from the last sprite back to 0 and from
 * below 0 to the last. Each tap on its "Button" child adds one and swaps the front sprite.
 * Gimmick_PadLockWithNumbers reads getNumber when checking the code.
 */
using UnityEngine;

public class InputNumber : ButtonGroup {

	public	Sprite[]	numberMark;
	public	GameObject	numer_front;
	
	private	int		mNumber;
	
	
	public	int		getNumber()
	{
		return	mNumber;
	}

	public	void	setNumber( int	iNumber )
	{
		if(iNumber < 0)
		{
			// Wrapping jumps straight to an end, e.g. with ten sprites -1 becomes 9 and 10 becomes
			// 0.
			iNumber = numberMark.Length - 1;
		}
		else if(iNumber > numberMark.Length - 1)
		{
			iNumber = 0;
		}
		
		mNumber = iNumber;
		updateNumberObject();
		
	}

	public	void	addNumber()
	{
		addNumber(1);
	}

	public	void	addNumber( int	iAddNumber )
	{
		setNumber(mNumber + iAddNumber);
	}

	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		base.OnButtonActionHandler(iTapBehaviour);
		
		if( iTapBehaviour.name == "Button" )
		{
			addNumber();
		}
	}

	private	void	updateNumberObject()
	{
		// The sprite shown is always the one at index mNumber, so the sprite order sets the
		// meaning of each value.
		numer_front.GetComponent< SpriteRenderer >().sprite = numberMark[ mNumber ];
	}

	protected	override	void	Awake()
	{
		base.Awake();

		// Each wake starts at 0 and shows the first sprite.
		mNumber = 0;

		updateNumberObject();
	}
}
