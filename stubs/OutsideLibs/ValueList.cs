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
	/// One entry. Nothing reads its value or text back, so the stand-in does not keep them.
	/// </summary>
	public class ValueListItem
	{
	}

	/// <summary>
	/// The entries of a ValueList in the order they were added.
	/// </summary>
	public class ValueListItemsCollection : CollectionBase
	{
		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem();
			List.Add(item);
			return item;
		}
	}
}
