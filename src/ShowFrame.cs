/*
 * Shows the frame rate averaged over each half-second window in an on-screen label, adding a
 * waiting notice while showWating is set.
 */
using UnityEngine;
public class ShowFrame : MonoBehaviour
{
	private string m_str=string.Empty;
	void Start()
	{
		timeleft = updateInterval;
	}
	float accum=0;
	int frames=0;
	float updateInterval = 0.5f;
	float timeleft=0;
	void Update()
	{
		timeleft-= Time.deltaTime;
		// Adds the instant rate scaled by timeScale; a deltaTime of 0.02 at scale 1 adds 50.
		accum+= Time.timeScale/Time.deltaTime;
		frames++;
		if(timeleft<=0.0)
		{
			m_str=""+(accum/frames).ToString("f2");
			timeleft= updateInterval;
			accum=0;
			frames=0;
		}
		
		if(showWating)
			m_str+=" Wating for other player ! ";

	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(50,50,200,21),m_str);

	}
	
	public bool showWating=false;
}
