/*
 * A rotating disc dial that holds a value from 0 to discNumberMax - 1 and wraps in both
 * directions. Each tap on its "Button" child adds one, and every change turns the disc to match.
 */
using UnityEngine;

public class InputDisc : ButtonGroup 
{
	public	int			discNumberMax;
	public	GameObject	disc;

	private	int		mNumber;
	private	Vector3	mOldMousePosition;
	
	public	int		getNumber()
	{
		return	mNumber;
	}

	public	void	setNumber( int	iNumber )
	{
		if(iNumber < 0)
		{
			// Wrapping jumps straight to an end, e.g. with 8 positions -1 becomes 7 and 8 becomes
			// 0; 10 also becomes 0 rather than 2.
			iNumber = discNumberMax - 1;
		}
		else if(iNumber > discNumberMax - 1)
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



	public	void	removeNumber()
	{
		addNumber(-1);
	}

	public	void	addNumber( int	iAddNumber )
	{
		setNumber(mNumber + iAddNumber);
	}
	
	public	override	void	Tapped( TapBehaviour iTapBehaviour )
	{
		// Forwards to the base button handler rather than base.Tapped.
		base.OnButtonActionHandler(iTapBehaviour);
		
		if( iTapBehaviour.name == "Button" )
		{
			addNumber();
		}
	}
	
	private	void	updateNumberObject()
	{
		// Each step is 360 / discNumberMax degrees, e.g. 8 positions at value 3 gives 3 * 45 =
		// 135, applied as -135 around Z.
		float	rotateValue = mNumber * (360f / discNumberMax );
		
		disc.transform.localRotation = Quaternion.Euler( 0, 0, -rotateValue );
	}

	protected	override	void	Awake()
	{
		base.Awake();
		
		// Each wake starts at 0 and sets the rotation to match.
		mNumber = 0;
		
		updateNumberObject();
	}
}
