using UnityEngine;
using System;

public class Dialogbtn : MonoBehaviour
{	
		// event type for clicked event
		// Declare an event
		public event Action<int> TouchDown_Click_Event_with_int_params;
		public event Action TouchDown_Click_Event;

		private tk2dSprite sprite;

		public int nameOfParent;
	
		//Textures that are used to create dynamic button
		public Sprite texture1;
		public Sprite texture2;

		private GameObject obj;
		private MeshRenderer render;
		private iTween.EaseType easeType;
	// Use this for initialization
	void Start ()
	{
			sprite = this.GetComponent<tk2dSprite>();
	}
	// Update is called once per frame
	void Update ()
	{
			Vector2 mousePosition = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);	
		
		if (Input.GetMouseButtonDown(0)) 
		{
			if(createRect().Contains(mousePosition))
			{
				// Check if there are any listeners
				if (this.TouchDown_Click_Event != null)
				{
						this.TouchDown_Click_Event();
				}
			}
		}
		else 
		{
			if (Input.GetMouseButtonUp(0)) 
			{
				if(createRect().Contains(mousePosition)){
						// Check if there are any listeners
						if (this.TouchDown_Click_Event_with_int_params != null)
						{
								this.TouchDown_Click_Event_with_int_params(nameOfParent);
						}
				}
			}
		}
	}
	
	Rect createRect ()//private function to create the desired rect
	{
		return new Rect (Camera.main.WorldToScreenPoint (transform.position).x - Utils.getX(sprite.GetBounds().size.x*100) / 2, Screen.height - Camera.main.WorldToScreenPoint (transform.position).y - Utils.getY(sprite.GetBounds().size.y*100)/2, Utils.getX(sprite.GetBounds().size.x*100), Utils.getY(sprite.GetBounds().size.y*100));
	}
}
