using System;
using System.ComponentModel;
using SyvaRex.NET.Common.Core.Localization;
using SyvaRex.Server.Data.Core.Settings;

namespace SyvaRex.Server.Data.Settings
{
    /// <summary>
    /// The fields start at the values their [DefaultValue] declares.
    /// </summary>
    [Serializable]
    public class UserSettings : BaseUserSettings
    {
        private bool _ShowDialogGenericEntityForms;
        /// <summary>
        /// Defines the way the GenericEntity forms are displayed.
        /// </summary>
        [Description("Defines the way the GenericEntity forms are displayed. If set to 'True' the forms will be displayed modal (using ShowDialog method) otherwise they will be displayed normally (with Show method).")]
        [DefaultValue(false)]
        public bool ShowDialogGenericEntityForms
        {
            get
            {
                return _ShowDialogGenericEntityForms;
            }
            set
            {
                _ShowDialogGenericEntityForms = value;
            }
        }

        private bool _TopMostGenericEntityForms;
        /// <summary>
        /// Defines whether the form will be top most. Relates only to the forms of type Generic Entity.
        /// </summary>
        [DefaultValue(false)]
        [Description("Set the TopMost property's value of the GenericEntity form.")]
        public bool TopMostGenericEntityForms
        {
            get
            {
                return _TopMostGenericEntityForms;
            }
            set
            {
                _TopMostGenericEntityForms = value;
            }
        }

        private int _DefaultMaxNumberOfRecordsToShowInGrid = 1000;
        [Description("Defines the maximum number of records which will be displayed in grid forms. If the actual number of records exceedes this number only specified number of record will be shown.")]
        [DefaultValue(1000)]
        public int DefaultMaxNumberOfRecordsToShowInGrid
        {
            get
            {
                return _DefaultMaxNumberOfRecordsToShowInGrid;
            }
            set
            {
                _DefaultMaxNumberOfRecordsToShowInGrid = value;
            }
        }

        private bool _ShowNavigationTree;
        /// <summary>
        /// Defines whether the navigation tree will be displayed int he application.
        /// </summary>
        [DefaultValue(false)]
        [Description("If set to 'True' the navigation tree will be displayed by the navigation panel. In some cases when many navigation actions are needed tree structure might be more convenient control for handling.")]
        public bool ShowNavigationTree
        {
            get
            {
                return _ShowNavigationTree;
            }
            set
            {
                _ShowNavigationTree = value;
            }
        }

        /// <summary>
        /// Must be a two-letter ISO language code with matching Localization resx files.
        /// </summary>
        private string _DefaultLanguage = "en";
        /// <summary>
        /// Defines the default language of the application.
        /// </summary>
        [Description("Default language is a standard ISO two-letter string (TwoLetterISOLanguageName) used for multilanguage applications. There must exist Localization.resx files with the same two-letter suffix.")]
        [DefaultValue("en")]
        public string DefaultLanguage
        {
            get
            {
                return _DefaultLanguage;
            }
            set
            {
                _DefaultLanguage = value;
            }
        }
    }
}
