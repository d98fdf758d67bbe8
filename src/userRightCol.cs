/*
 * Holds per-form permission flags (C_Rights) in a CollectionBase list (C_Rights_Col) that the
 * rights-string parser fills and access checks search. Items are stored in insertion order, and
 * duplicates are allowed.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ra.port.eGatewayLib
{
	public class C_Rights
	{
		public string s_formID = "";
		public bool b_Access = false;
		public bool b_Add = false;
		public bool b_Edit = false;
		public bool b_Delete = false;
		public bool b_Print = false;

		public C_Rights()
		{
		}
	}

	public class C_Rights_Col: CollectionBase
	{

		public void Add(C_Rights itm)
		{
			this.List.Add(itm);
		}

		public void Add(string s_FormID, bool b_Access, bool b_Add, bool b_Edit, bool b_Delete, bool b_Print)
		{
			C_Rights newItem			=	new C_Rights();
			newItem.s_formID			=	s_FormID;
			newItem.b_Access			=	b_Access;
			newItem.b_Add				=	b_Add;
			newItem.b_Edit				=	b_Edit;
			newItem.b_Delete			=	b_Delete;
			newItem.b_Print				=	b_Print;

			this.List.Add(newItem);
		}
		public void Remove(int index)
		{
			// An out-of-range index shows a message box and leaves the list unchanged instead of
			// throwing.
			if (index > Count - 1 || index < 0)
				System.Windows.Forms.MessageBox.Show("Index not valid!");
			else
				List.RemoveAt(index);
		}
		public C_Rights Item(int index)
		{
			return (C_Rights) List[index];
		}

		/// <summary>
		/// Linear scan with exact, case-sensitive matching; returns the first match or null when
		/// none is found.
		/// </summary>
		public C_Rights GetFormRights(string s_FormID)
		{
			for (int i=0; i<this.List.Count; i++)
			{
				if (((C_Rights) this.List[i]).s_formID == s_FormID)
					return (C_Rights) this.List[i];
			}
			
			return null;
		}

	}
}
