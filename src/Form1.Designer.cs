namespace ra.port.eGatewayLib
{
	partial class Form1
	{
		// <summary>
		// Required designer variable.
		// </summary>
		private System.Data.SqlClient.SqlConnection sqlConnection1;
		private System.Data.SqlClient.SqlConnection sqlConnection2;
		private System.Data.SqlClient.SqlConnection sqlConnection3;
		private System.Data.SqlClient.SqlConnection sqlConnection4;
		private System.Data.SqlClient.SqlConnection sqlConnection5;
		private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        private System.ComponentModel.Container components = null;

		// <summary>
		// Clean up any resources being used.
		// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
			this.sqlConnection2 = new System.Data.SqlClient.SqlConnection();
			this.sqlConnection3 = new System.Data.SqlClient.SqlConnection();
			this.sqlConnection4 = new System.Data.SqlClient.SqlConnection();
			this.sqlConnection5 = new System.Data.SqlClient.SqlConnection();
			this.sqlDataAdapter1 = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			// 
			// sqlConnection1
			// 
			this.sqlConnection1.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=sa;data source=dbhost.example;persist s" +
				"ecurity info=False;initial catalog=EGATEWAY";
			// 
			// sqlConnection2
			// 
			this.sqlConnection2.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=sa;data source=\"203.0.113.7\";pe" +
				"rsist security info=False;initial catalog=EGATEWAY_03";
			// 
			// sqlConnection3
			// 
			this.sqlConnection3.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=sa;data source=dbhost.example;persist s" +
				"ecurity info=False;initial catalog=EGATEWAY";
			// 
			// sqlConnection4
			// 
			this.sqlConnection4.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=sa;data source=dbhost.example;persist s" +
				"ecurity info=False;initial catalog=STEVEDORE";
			// 
			// sqlConnection5
			// 
			this.sqlConnection5.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=sa;data source=dbhost.example;persist s" +
				"ecurity info=False;initial catalog=REFTABLE";
			// 
			// sqlDataAdapter1
			// 
			this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
			this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
			this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
			this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
						new System.Data.Common.DataTableMapping("Table", "apply_export_booking_cargo", new System.Data.Common.DataColumnMapping[] {
                                                                                                   new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                                                                                                   new System.Data.Common.DataColumnMapping("cargo_class", "cargo_class"),
                                                                                                   new System.Data.Common.DataColumnMapping("cargo_type_code", "cargo_type_code"),
                                                                                                   new System.Data.Common.DataColumnMapping("dg_code", "dg_code"),
                                                                                                   new System.Data.Common.DataColumnMapping("dg_other", "dg_other"),
                                                                                                   new System.Data.Common.DataColumnMapping("cargo_type_desc", "cargo_type_desc"),
                                                                                                   new System.Data.Common.DataColumnMapping("cargo_remark", "cargo_remark")})});
			this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.Connection = this.sqlConnection3;
			this.sqlSelectCommand1.CommandText = "[NewSelectCommand]";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "[sp_InsExportBookingCargo]";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlConnection3;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_class", System.Data.SqlDbType.NVarChar, 10, "cargo_class"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_type_code", System.Data.SqlDbType.NVarChar, 6, "cargo_type_code"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dg_code", System.Data.SqlDbType.NVarChar, 10, "dg_code"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dg_other", System.Data.SqlDbType.NVarChar, 10, "dg_other"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_type_desc", System.Data.SqlDbType.NVarChar, 50, "cargo_type_desc"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_remark", System.Data.SqlDbType.NVarChar, 70, "cargo_remark"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "[sp_UpdExportBookingCargo]";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlConnection3;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_class", System.Data.SqlDbType.NVarChar, 10, "cargo_class"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_type_code", System.Data.SqlDbType.NVarChar, 6, "cargo_type_code"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dg_code", System.Data.SqlDbType.NVarChar, 10, "dg_code"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dg_other", System.Data.SqlDbType.NVarChar, 10, "dg_other"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_type_desc", System.Data.SqlDbType.NVarChar, 50, "cargo_type_desc"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_remark", System.Data.SqlDbType.NVarChar, 70, "cargo_remark"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_class", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_class", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_type_code", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_type_code", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_remark", System.Data.SqlDbType.NVarChar, 70, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_remark", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_type_desc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_type_desc", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_dg_code", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "dg_code", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_dg_other", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "dg_other", System.Data.DataRowVersion.Original, null));
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "[sp_DelExportBookingCargo]";
			this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlConnection3;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_class", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_class", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_type_code", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_type_code", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_remark", System.Data.SqlDbType.NVarChar, 70, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_remark", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_type_desc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_type_desc", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_dg_code", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "dg_code", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_dg_other", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "dg_other", System.Data.DataRowVersion.Original, null));
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);

		}
		#endregion
    }
}
