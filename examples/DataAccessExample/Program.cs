/*
 * Runs once from the console. It requires exactly one argument, the connection string, and points
 * BaseClass at SQL Server with it. It then installs an administrator user with access to all
 * records and saves a head office with a Sales department beneath it. Finally it reads the
 * department list back and prints it as an indented tree, depth first from every row whose
 * ParentGUID is empty.
 */
using System;
using System.Data;
using DataAccess;

namespace DataAccessExample
{
	/// <summary>
	/// Does the host program's part for the DataAccess library: connects, sets the logged-in user,
	/// saves two departments and prints the department tree read back.
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if(args.Length != 1)
			{
				Console.WriteLine("usage: DataAccessExample.exe \"<connection string>\"");
				return 1;
			}
			BaseClass.SetCurrentDatabaseType(BaseClass.DataBaseType.SQLServer);
			BaseClass.SetConnectionString(args[0]);
			BaseClass.UserInfo user = new BaseClass.UserInfo();
			user.m_Name = "admin";
			user.m_Guid = Guid.NewGuid();
			user.m_Admin = true;
			user.m_AllRec = true;
			BaseClass.SetCurrentUserInfo(user);

			DepartmentData departments = new DepartmentData();
			Guid head = Guid.NewGuid();
			Save(departments, head, Guid.Empty, 1, "Head office", "1");
			Save(departments, Guid.NewGuid(), head, 2, "Sales", "11");

			DataTable tree = departments.GetDepartmentsList().Tables[DbConst.Tables.DepartmentHeerarchy];
			foreach(DataRow r in tree.Rows)
				if((Guid)r["ParentGUID"] == Guid.Empty)
					Print(tree, r, "");
			BaseClass.CloseConnection();
			return 0;
		}

		static void Save(DepartmentData departments, Guid guid, Guid parent, int number, string name, string code)
		{
			DataSet card = new DataSet();
			card.Tables.Add(DepartmentData.GetTableSchema());
			card.Tables[0].Rows.Add(guid, parent, number, name, name, code);
			// UpdateInsertCard returning Guid.Empty is treated as a failed save. The program
			// reports it and carries on.
			if(departments.UpdateInsertCard(card) == Guid.Empty)
				Console.WriteLine("could not save " + name);
		}

		static void Print(DataTable tree, DataRow node, string indent)
		{
			Console.WriteLine(indent + node["CodeName"]);
			// The children of a node are the rows whose ParentGUID equals its GUID, and each level
			// indents four more spaces.
			foreach(DataRow r in tree.Select("ParentGUID = '" + node["GUID"] + "'"))
				Print(tree, r, indent + "    ");
		}
	}
}
