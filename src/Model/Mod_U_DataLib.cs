/*
 * Serializable library entry: PNote links it to the node whose SNote matches, PType names its tree
 * type, and the other fields hold its text.
 */
using System;

namespace EngiNeerManage.Model.Auto
{
	/// <summary>
	/// 实体类:Mod_U_DataLib
	/// </summary>
	[Serializable]
	public class Mod_U_DataLib
	{
		public Mod_U_DataLib()
		{}
		#region Model
		public int ID { get; set; }
		public string PNote { get; set; }
		public string PType { get; set; }
		public string PContent { get; set; }
		public string PContent2 { get; set; }
		public string PExplan { get; set; }
		#endregion Model
	}
}
