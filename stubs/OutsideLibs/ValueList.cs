// Stand-in for Infragistics.Win.ValueList, a grid value list from the Infragistics WinForms
// controls. The real library is not available here; this plain version only holds the items, as
// SetSysFixArray.ListForGrid (the gateway's one caller) needs.
using System;
using System.Collections;

namespace Infragistics.Win
{
	/// <summary>
	/// A list of value/text pairs for a grid column.
	/// </summary>
	public class ValueList
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();

		public ValueListItemsCollection ValueListItems
		{
			get { return items; }
		}
	}

	/// <summary>
	/// One entry: the stored value and the text shown for it.
	/// </summary>
	public class ValueListItem
	{
		public ValueListItem(object dataValue, string displayText)
		{
			DataValue = dataValue;
			DisplayText = displayText;
		}

		public object DataValue { get; set; }

		public string DisplayText { get; set; }
	}

	/// <summary>
	/// The entries of a ValueList in the order they were added.
	/// </summary>
	public class ValueListItemsCollection : CollectionBase
	{
		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			List.Add(item);
			return item;
		}

		public ValueListItem this[int index]
		{
			get { return (ValueListItem)List[index]; }
		}
	}
}
