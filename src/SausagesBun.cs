/*
 * Bun subclass whose lifecycle methods and upgradeItem override do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SausagesBun : Bun 
{
	private void Start ()
	{
		
	}
	private void Update()
	{
	}
	public override void upgradeItem ()
	{

	}
}
