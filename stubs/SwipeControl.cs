// Stand-in for SwipeControl, the outside carousel script: a horizontal drag inside the mouse rect
// moves currentValue one step for each partWidth pixels, a drag to the left to the next entry.
using System;
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
	public bool skipAutoSetup;
	public bool clickEdgeToSwitch = true;
	public int maxValue;
	public int currentValue;
	public int startValue;
	public float partWidth;
	public float smoothValue;
	Rect zona;
	bool arrastra;
	float desdeX;
	int desdeValor;

	public void SetMouseRect(Rect rect) => zona = rect;

	/// <summary>The slide starts at startValue; currentValue stays as the caller set it.</summary>
	public void Setup() => smoothValue = startValue;

	void Start()
	{
		if (!skipAutoSetup) Setup();
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && zona.Contains(Input.mousePosition))
		{
			arrastra = true;
			desdeX = Input.mousePosition.x;
			desdeValor = currentValue;
		}
		else if (Input.GetMouseButton(0) && arrastra)
			currentValue = Math.Clamp(desdeValor + (int)((desdeX - Input.mousePosition.x) / partWidth), 0, maxValue);
		if (Input.GetMouseButtonUp(0)) arrastra = false;
		smoothValue += (currentValue - smoothValue) * 0.2f;
	}
}
