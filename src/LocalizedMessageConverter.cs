using System;
using System.Globalization;
using System.Windows.Data;
using TalnoNor.Localization;

namespace TalnoNor
{
    /// <summary>
    /// Shows a text that may be a key of the language dictionaries (ViewParam.Message,
    /// ClientInfo.ClientDirectoryPath of a report opened from a file): a key is shown in the current
    /// language, any other text as it is.
    /// </summary>
    public class LocalizedMessageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (String.IsNullOrEmpty(text))
            {
                return text;
            }
            string localized = LocalizationManager.GetLocalizedString(text);
            return localized == "#NOSTRING" ? text : localized;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
