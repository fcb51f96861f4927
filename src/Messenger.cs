/*
 * Subscribe creates a topic's receiver list on first use and appends to it. Publish calls the
 * receivers in subscription order and ignores unknown topics.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands each published message to those who subscribed to its topic.
/// </summary>
public class Messenger : MonoBehaviour
{
	public static Messenger instance;

	Dictionary<string, List<System.Action<Message>>> _subscribers = new Dictionary<string, List<System.Action<Message>>>();

	void Awake()
	{
		instance = this;
	}

	public void Subscribe(string topic, System.Action<Message> receiver)
	{
		if (!_subscribers.ContainsKey(topic))
		{
			_subscribers[topic] = new List<System.Action<Message>>();
		}
		_subscribers[topic].Add(receiver);
	}

	public void Publish(string topic, Message message)
	{
		if (_subscribers.ContainsKey(topic))
		{
			// Iterating over a copy lets a receiver subscribe during publishing without breaking
			// the loop.
			foreach (System.Action<Message> receiver in _subscribers[topic].ToArray())
			{
				receiver(message);
			}
		}
	}
}
