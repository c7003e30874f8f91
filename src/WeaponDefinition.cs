/*
 * A serializable data record describing one weapon for the Unity inspector; it holds values only
 * and has no behaviour.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WeaponDefinition
{
	// уникальное имя заклинания, визуализированное на кнопке
	public WeaponType type; 
	public string letter;
	public int applicationPrice;
	public string hisName;
	public int spriteIndex;
	public int letterColor;
	public Color color = Color.white;
	public string hintShort = "автозаполнение";
}
