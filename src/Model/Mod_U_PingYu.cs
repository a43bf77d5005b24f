/*
 * Serializable node of tree type "b", with the same fields as the other trees: s_id, parent p_id,
 * sibling order SortID and name Sitem.
 */
using System;

namespace EngiNeerManage.Model.Auto
{
	/// <summary>
	/// 实体类:Mod_U_PingYu
	/// </summary>
	[Serializable]
	public class Mod_U_PingYu
	{
		public Mod_U_PingYu()
		{}
		#region Model
		public int s_id { get; set; }
		public int p_id { get; set; }
		public int SortID { get; set; }
		public string Sitem { get; set; }
		public string SContent { get; set; }
		public string SNote { get; set; }
		public int IsSystem { get; set; }
		#endregion Model
	}
}
