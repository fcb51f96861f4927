/*
 * Pairs a sender object with text, for Messenger to deliver.
 */
using UnityEngine;

public class Message
{
	public Object sender;
	public string text;

	public Message(Object sender, string text)
	{
		this.sender = sender;
		this.text = text;
	}
}
