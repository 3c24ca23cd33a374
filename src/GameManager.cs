/*
 * Holds puzzle state shared across scripts in one lazily created instance; the private constructor
 * leaves Instance as the only way to reach it.
 */
using UnityEngine;

public class GameManager
{
	 
	 
	static GameManager instance=null;
	 

	public int sortingOrder = 2;

	
	public int dirtCounter = 0;

	public bool IsCorrectSeat;

	public bool IsCorrectMovie;
	
	public bool IsCorrectFormate;

	//for food puzzle

	public bool a=false, b=false, c=false;

	public Vector2 oldFoodPosition;

	public int old_Layer;


	private GameManager()
	{
	}


	public static GameManager Instance
	{
		 
		get
		{
			if(instance==null)
			{
			   instance=new GameManager();
			}
			return instance;
 
		}	
	}
	 
}
