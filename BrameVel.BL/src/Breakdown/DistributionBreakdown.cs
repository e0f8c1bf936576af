/*
 * Summarises how items are spread across keys. Callers fill a dictionary with AddToBreakDownDic.
 * The constructor turns each key's list into a counted item and sorts the items by count, largest
 * first. It also keeps a shorter top list, whose last entry may be an Others bucket. Percentages
 * divide each count by the grand total passed in, not by the sum of the list lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.BL.Breakdown
{
	public class DistributionBreakdown<K, T>
	{
		public class AggregatedItem<T2, T3>
		{
			readonly Func<T2, string> funcName;

			public AggregatedItem(Func<T2, string> funcName)
			{
				this.funcName = funcName;
			}

			public T2 Key { get; set; }

			public string Name => funcName(Key);

			public bool IsOthers { get; set; }

			public int Count { get; set; }

			public int GrandTotal { get; set; }

			/// <summary>
			/// A fraction, not a percentage: Count 25 out of GrandTotal 200 gives 0.125, and a
			/// total of zero gives 0 instead of a division by zero.
			/// </summary>
			public decimal Percent => GrandTotal == 0 ? 0.0m : (decimal)Count / GrandTotal;

			public List<T3> List { get; set; }

			public override string ToString() => Name;
		}

		public DistributionBreakdown(Dictionary<K, List<T>> dic, int sum, Func<K, string> funcName, int maxItems)
		{
			RawDictionary = dic;
			Sum = sum;
			FuncName = funcName;
			MaxItems = maxItems;

			var list = new List<AggregatedItem<K, T>>(dic.Keys.Count);

			foreach (var key in dic.Keys)
			{
				var listDetails = dic[key];

				var aggregated = new AggregatedItem<K, T>(funcName)
				{
					Key = key,
					GrandTotal = sum,
					Count = listDetails.Count,
					List = listDetails
				};

				list.Add(aggregated);
			}

			// Largest counts first; List.Sort is not stable, so keys with equal counts can come
			// out in any order.
			list.Sort((x, y) => y.Count.CompareTo(x.Count));

			AllItems = list;
			TopItems = GetTopItems(list, maxItems);
		}

		#region Properties
		public List<AggregatedItem<K, T>> AllItems { get; private set; }
		public List<AggregatedItem<K, T>> TopItems { get; private set; }
		public Dictionary<K, List<T>> RawDictionary { get; private set; }
		public int Sum { get; private set; }
		public Func<K, string> FuncName { get; private set; }
		public int MaxItems { get; private set; }
		#endregion


		/// <summary>
		/// For maxItems of 1 or more, keeps the first maxItems - 1 entries and folds anything after
		/// them into one Others item. With maxItems 5, seven items give 4 items plus Others, four
		/// items give all 4 with no Others, and exactly five items turn the fifth into Others.
		/// </summary>
		static List<AggregatedItem<K, T>> GetTopItems(List<AggregatedItem<K, T>> fullList, int maxItems)
		{
			var topItems = new List<AggregatedItem<K, T>>();

			for (var i = 0; i < fullList.Count; i++)
			{
				if (i >= maxItems - 1)
				{
					var gtotal = fullList[0].GrandTotal;
					// Others gets the grand total minus the counts already kept, so it also takes
					// up any part of the total that is not in the dictionary; its Key is the
					// default value and its List is null.
					var othersAgg = new AggregatedItem<K, T>(k => "Others")
					{
						GrandTotal = gtotal,
						Count = gtotal - topItems.Sum(x => x.Count),
						IsOthers = true
					};
					topItems.Add(othersAgg);
					break;
				}

				var agg = fullList[i];
				topItems.Add(agg);
			}
			return topItems;
		}

		/// <summary>
		/// Adds the item to the list for its key; the first time a key is seen, a new list is
		/// created and stored for it.
		/// </summary>
		public static void AddToBreakDownDic<T0,T1>(T1 lnk, T0 key, Dictionary<T0, List<T1>> dic)
		{
			if (!dic.TryGetValue(key, out var listContentTypes))
			{
				listContentTypes = new List<T1>();
				dic[key] = listContentTypes;
			}
			listContentTypes.Add(lnk);
		}

	}
}
