/*
 * Loads the current user's menu and button rights from the UserAccess table, keyed by
 * Profile.GUserID, and expands the stored strings into rights collections through
 * UserRights.ExtractUserRights. One GetUserRights overload fills separate menu and button
 * collections; the other extracts the rights for a single form from the button-rights string.
 * FormRights, FormList and FormRightsList are plain holders: per-form flags, fixed form index
 * constants, and a typed list of FormRights. A database failure is left in errmsg, and when no
 * UserAccess row exists the collections passed in are left unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using static ra.port.eGatewayLib.PortSqlMethod;

using System.Windows.Forms;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Summary description for accessRights.
	/// </summary>
	public class accessRights
	{
		public string encrytedRightsStr = "";
		
		private string decrytedRightsStr = "";
		public FormRightsList rights = new FormRightsList();
		private eGatewayAdapter ewAdp = new eGatewayAdapter();
		public string errmsg = "";


		public accessRights()
		{
		}
		public bool GetRights()
		{
			bool bRet = false;
			try
			{
				string[] arr;
				char[] delSemicolon = new char[]{';'};
				string tmpStr = decrytedRightsStr;
		
				arr = tmpStr.Split(delSemicolon);
				for(int i=0; i < arr.Length; i++)
				{
				}
			}
			catch(Exception e)
			{
				errmsg = e.Source + ", " + e.Message;
			}
			return bRet;
		}

		/// <summary>
		/// Each collection is cleared just before it is filled, and only when a row was found. The
		/// button-rights string is trimmed before extraction; the menu-rights string is passed as
		/// stored. Single quotes in the user id are doubled in the SQL text.
		/// </summary>
		public void GetUserRights(ref C_Rights_Col GUserLbRights, ref C_Rights_Col GUserMnuRights)
		{
			DataSet ds = new DataSet();
            string strSQL = "Select mnu_rights, lb_rights from UserAccess " +
                "where userID = \'" + (Profile.GUserID + "").Replace("'", "''") + "\'";

			ewAdp.SetGeneralAd();
			
			if(!sqlEGateway.OpenTable("UserAccess",strSQL, ref ds, ref ewAdp.adGeneral))
				errmsg = sqlEGateway.GetErrorMsg;
			else
			{	
				if(ds.Tables[0].Rows.Count > 0)
				{	
					//Extract Menu Rights
					GUserMnuRights.Clear();
					string mRights = ds.Tables[0].Rows[0]["mnu_rights"].ToString();

					UserRights.ExtractUserRights(mRights, ref GUserMnuRights);

                    //Extract Button Rights
                    GUserLbRights.Clear();
                    string lRihts = ds.Tables[0].Rows[0]["lb_rights"].ToString().Trim();
                    UserRights.ExtractUserRights(lRihts, ref GUserLbRights);
				}
			}
		}

		/// <summary>
		/// Extracts all button rights into a local collection, then replaces rights with the entry
		/// GetFormRights returns for the lb_rights argument. If the user has no row, rights keeps
		/// the value the caller passed.
		/// </summary>
		public void GetUserRights(ref C_Rights rights, string lb_rights)
		{
			DataSet ds = new DataSet();
			C_Rights_Col rightslst = new C_Rights_Col();

            string strSQL = "Select lb_rights from UserAccess " +
                "where userID = \'" + (Profile.GUserID + "").Replace("'", "''") + "\'";

			ewAdp.SetGeneralAd();
			
			if(!sqlEGateway.OpenTable("UserAccess",strSQL, ref ds, ref ewAdp.adGeneral))
				errmsg = sqlEGateway.GetErrorMsg;
			else
			{	
				if(ds.Tables[0].Rows.Count > 0)
				{	
					//Extract form Rights
					rightslst.Clear();

                    string lRihts = ds.Tables[0].Rows[0]["lb_rights"].ToString().Trim();
					UserRights.ExtractUserRights(lRihts, ref rightslst);

					rights = rightslst.GetFormRights(lb_rights);
				}
			}

		}
	}
	public class FormRights
	{
		/// <summary>
		/// formID is a const, so it is 0 for every FormRights and is not stored per instance.
		/// </summary>
		public const int formID = 0;
		public bool lView = false;
		public bool lAdd = false;
		public bool lSave = false;
		public bool lDelete = false;
		public FormRights()
		{
		}
	}

	public class FormList
	{
		public const int incoming = 0;
		public const int incomingErr = 1;
		public const int outgoing = 2;
		public const int scnListing = 3;
		public const int updateATA = 4;
		public const int customInquiry = 5;

		public FormList()
		{
		}
	}

	/// <summary>
	/// Item casts the stored object to FormRights and throws ArgumentOutOfRangeException for an
	/// index outside the list.
	/// </summary>
	public class FormRightsList : System.Collections.CollectionBase
	{
		public void Add(FormRights itm)
		{
			this.List.Add(itm);
		}

		public FormRights Item(int index)
		{
			return (FormRights) this.List[index];
		}

	}




}
