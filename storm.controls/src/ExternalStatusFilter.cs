using System;
using System.Collections.Generic;
using System.Linq;
using Wintellect.PowerCollections;

namespace storm.controls
{
	/// <summary>
	/// Класс фильтра таблицы, в котором фильтрование параметров происходит r - составом запроса. 
	/// </summary>
	[Serializable]
	public class ExternalStatusFilter
	{
		/// <summary>
		/// false means a property never holds the same value twice, so repeated adds keep one
		/// entry.
		/// </summary>
		MultiDictionary<string, int> filters = new MultiDictionary<string, int>(false);
		
		public ExternalStatusFilter()
		{
		}


		/// <summary>
		/// Разбивка готового списка параметров. 
		/// </summary>
		/// <param name="type">Разделитель AND и OR</param>
		/// <returns></returns>
		public string GetSplitFilter(SplitType type)
		{
			// No values gives an empty expression.
			if (this.filters.Count == 0)
				return string.Empty;

			List<string> property = new List<string>();
			// Groups follow the Set's hash order, not the order in which values were added.
			foreach (var filter in new Set<string>(this.filters.Keys))
			{
				List<string> values = new List<string>();
				foreach (var values_item in this.filters[filter])
				{
					// Example: Status 1 and 3 with OR give "(Status = 1 or Status = 3)". Groups
					// for different properties are always joined with " and ". Property names are
					// inserted as they stand.
					values.Add(string.Format("{0} = {1}", filter, values_item));
				}

				// A SplitType other than OR or AND leaves split empty and the group is dropped. If
				// every group is dropped, the result is empty.
				string split = "";
				// результат
				if (type == SplitType.OR)
				{
					split = string.Join(" or ", values.ToArray());
				}
				else if (type == SplitType.AND)
				{
					split = string.Join(" and ", values.ToArray());
				}

				if (!string.IsNullOrEmpty(split))
				{
					property.Add("(" + split + ")");
				}
			}

			// на случай если в списке останется что то пустое добавлен проверка
			if (property.Count == 0)
			{
				return string.Empty;
			}
			return string.Join(" and ", property.ToArray());
		}

		/// <summary>
		/// Добавление значений в список
		/// </summary>
		/// <param name="property">параметр фильтра</param>
		/// <param name="value">значение</param>
		public void AddExternalFilter(string property, int value)
		{
			this.filters.Add(property, value);
		}

		/// <summary>
		/// Удаление значения из списка
		/// </summary>
		/// <param name="property">параметр фильтра</param>
		/// <param name="value">значение</param>
		public void RemoveExternalFilter(string property, int value)
		{
			// Removing a pair that is not present does nothing.
			if (!this.filters.Contains(property, value))
				return;
			this.filters.Remove(property, value);
		}
	}
}
