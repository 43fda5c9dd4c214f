using UnityEngine;



public class cameraview : MonoBehaviour 
{
	public GameObject[] cameras;
	int view = 1;
	
	public GameObject player;
	public GameObject tags;
	public GUITexture button;
	
	void Start () 
	{
		InControl.InputManager.SetupInternal();
	}
	
	void Update () 
	{
		InControl.InputManager.UpdateInternal();
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{				
				if (button.HitTest (touch.position))
				{
					if(view==1||view==0)
					{
						tags.SetActive(false);
					}
					else
					{
						tags.SetActive(true);
					}
					if(view==1)
					{
						player.SetActive(false);
					}
					else
					{
						player.SetActive(true);
					}
					cameras[view].SetActive(true);
				}
			}
			
			if (touch.phase == TouchPhase.Ended)
			{
				
				if (button.HitTest (touch.position))
				{
					
					for(int j=0;j<cameras.Length;j++)
					{
						if(j!=view)
						cameras[j].SetActive(false);
					}
					view++;
					if(view>4)
					{
						view=0;
					}
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.C)||InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Action2).IsPressed)
		{
			if(view==1||view==0)
			{
				tags.SetActive(false);
			}
			else
			{
				tags.SetActive(true);
			}
			if(view==1)
			{
				player.SetActive(false);
			}
			else
			{
				player.SetActive(true);
			}
			cameras[view].SetActive(true);
		}
		
		
		
		
		
		if(Input.GetKeyUp(KeyCode.C)||InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Action2).WasReleased)
		{
			
			for(int j=0;j<cameras.Length;j++)
			{
				if(j!=view)
				cameras[j].SetActive(false);
			}
			view++;
			if(view>4)
			{
				view=0;
			}
		}
		
	}
}
