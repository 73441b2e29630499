using SyvaRex.NET.Common.Core.Localization;
using SyvaRex.Server.Data.Core.Settings;

using System;
using System.ComponentModel;

namespace SyvaRex.Server.Data.Settings
{
	/// <summary>
	/// Defines settings related to SearchFilters in client applications.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class SearchFilterSettings : BaseApplicationSettings
	{
		private int _LabelLength = 25;

		/// <summary>
		/// Returns / Sets the maximum number of letters that are shown in a Search Filter's label. (Default 25)
		/// </summary>
		[DefaultValue(25)]
		[Description("Number of letters shown in Search Filter labels.")]
		public int LabelLength
		{
			get { return _LabelLength; }
			set { _LabelLength = value; }
		}

		private int _PanelWidth = 500;

		/// <summary>
		/// Returns / Sets the initial width of the expanded Search Filter panel. (Default 500)
		/// </summary>
		[DefaultValue(500)]
		[Description("Initial width of expanded Search Filter panel.")]
		public int PanelWidth
		{
			get { return _PanelWidth; }
			set { _PanelWidth = value; }
		}

		private float _LabelColumnWidth = 180;

		/// <summary>
		/// Returns / Sets the initial width of the Labels' column in the Search Filter panel. (Default 180)
		/// </summary>
		[DefaultValue(180f)]
		[Description("Initial width of labels' column in the Search Filter panel.")]
		public float LabelColumnWidth
		{
			get { return _LabelColumnWidth; }
			set { _LabelColumnWidth = value; }
		}

		/// <summary>
		/// Returns the title of SearchFilterSettings object.
		/// </summary>
		public override string ToString()
		{
			// The title is localized text looked up by the full type name, and it appears when the
			// object is expanded in a property grid.
			return LocalizationManager.GetLocalizedText(typeof(SearchFilterSettings).FullName);
		}
	}
}
