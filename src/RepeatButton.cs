/*
 * A selectable that sends messages to the object named Hero. Pointer entry turns movement and
 * animation on, and pointer exit or release turns them off. While it is pressed, the method named
 * in function is sent every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RepeatButton : Selectable
{
	private bool isPressed;
	// Объект, которому будем слать сообщения 
	private GameObject target; 
	public string function = string.Empty;
	public void Awake()
	{
		// Looked up by name once, so if no Hero exists at Awake, target stays null and every later
		// SendMessage call throws.
		target = GameObject.Find("Hero");
	}

	public override void OnPointerEnter(PointerEventData eventData)
	{
		target.SendMessage("SetAnimTrue",SendMessageOptions.DontRequireReceiver);
		target.SendMessage("MoveTrue",SendMessageOptions.DontRequireReceiver);
		base.OnPointerDown(eventData);
		this.isPressed = true;
	}
	public override void OnPointerExit(PointerEventData eventData)
	{
		target.SendMessage("SetAnimFalse",SendMessageOptions.DontRequireReceiver);
		target.SendMessage("MoveFalse",SendMessageOptions.DontRequireReceiver);
		base.OnPointerExit(eventData);
		this.isPressed = false;
	}
	public override void OnPointerUp(PointerEventData eventData)
	{
		target.SendMessage("SetAnimFalse",SendMessageOptions.DontRequireReceiver);
		target.SendMessage("MoveFalse",SendMessageOptions.DontRequireReceiver);
		base.OnPointerUp(eventData);
		this.isPressed = false;
	}
	public void Update()
	{
		if (isPressed) 
		{
			// With DontRequireReceiver, a method name that nothing on Hero implements is ignored
			// rather than logged as an error.
			target.SendMessage(function,SendMessageOptions.DontRequireReceiver); 
		}
	}
}
