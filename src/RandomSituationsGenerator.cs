/*
 * Shuffles a fixed list of 45 map positions into three groups and returns them keyed by position.
 * A third of the list becomes hostage provinces, half of the rest become caches, and every
 * leftover becomes spellbound. All are created unavailable. With 45 positions, that gives 15 of
 * each.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomSituationsGenerator : MonoBehaviour
{
	/// <summary>
	/// Positions must be distinct: GetIntersting adds each one as a dictionary key, and Add throws
	/// ArgumentException on a duplicate.
	/// </summary>
	readonly List<Vector2Int> basicPosition = new List<Vector2Int>
	{
		new Vector2Int(4,39),new Vector2Int(5,43),new Vector2Int(8,44),new Vector2Int(9,38),new Vector2Int(11,42),new Vector2Int(13,43),new Vector2Int(14,39),
		new Vector2Int(11,32),new Vector2Int(8,28),new Vector2Int(7,33),new Vector2Int(6,28),new Vector2Int(2,33),
		new Vector2Int(4,25),new Vector2Int(1,26),new Vector2Int(1,18),new Vector2Int(4,21),new Vector2Int(1,13),new Vector2Int(4,10),new Vector2Int(3,17),
		new Vector2Int(6,19),new Vector2Int(7,12),new Vector2Int(10,17),new Vector2Int(10,27),new Vector2Int(12,23),new Vector2Int(8,9),new Vector2Int(8,18),
		new Vector2Int(4,5),new Vector2Int(6,5),new Vector2Int(11,8),
		new Vector2Int(15,24),new Vector2Int(10,11),new Vector2Int(12,18),new Vector2Int(13,14),new Vector2Int(13,6),
		new Vector2Int(17,20),new Vector2Int(17,25),new Vector2Int(18,38),new Vector2Int(14,32),new Vector2Int(12,27),
		new Vector2Int(11,5),new Vector2Int(18,15),new Vector2Int(14,13),new Vector2Int(17,10),
		new Vector2Int(16,4),new Vector2Int(18,5),
	};


	/// <summary>Формирует словарь с интересными провинциями</summary>
	public Dictionary<Vector2Int,InterestingProvince>GetIntersting()
    {
		Dictionary<Vector2Int,InterestingProvince> dic = new Dictionary<Vector2Int, InterestingProvince>();

		//заложники
		int n = basicPosition.Count / 3;
		int index;
		InterestingProvince currentPos;
		// Random.Range with int arguments excludes the upper bound, so index stays inside the
		// shrinking list.
		for (int i = 0; i <n; i++)
        {
			index = Random.Range(0, basicPosition.Count);
			currentPos = new InterestingProvince() { position = basicPosition[index], interstType = WeaponType.modeHostages, avaiable=false };
			dic.Add(basicPosition[index], currentPos);
			// Removing the picked position stops it from being drawn again. It also shrinks the
			// field itself, so a second call on the same instance starts from the 15 leftovers and
			// yields 5 of each kind.
			basicPosition.RemoveAt(index);
        }

		//тайники

		n = basicPosition.Count / 2;
		for (int i = 0; i < n; i++)
		{
			index = Random.Range(0, basicPosition.Count);
			currentPos = new InterestingProvince() { position = basicPosition[index], interstType = WeaponType.modeCaches, avaiable=false};
			dic.Add(basicPosition[index], currentPos);
			basicPosition.RemoveAt(index);
		}

		// завороженные
		for (int i = 0; i < basicPosition.Count; i++)
        {
			// This pass takes every remaining position without removing it, so those leftovers
			// stay in basicPosition after the call.
			currentPos = new InterestingProvince() { position = basicPosition[i], interstType = WeaponType.modeSpellbound, avaiable=false};
			dic.Add(basicPosition[i], currentPos);
        }
		Debug.Log("Словарь сформирован и в нем " + dic.Count.ToString()+ " позиций");
		return dic;
    }

}
