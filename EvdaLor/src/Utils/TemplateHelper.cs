/*
 * Finds, by reflection, which DataTemplate-typed property of a DataTemplateSelector holds a given
 * template. GetPropertyName builds a template-to-name map on its first call for each selector
 * instance and keeps that map in a static dictionary, so properties changed afterwards are not
 * seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    public static class TemplateHelper
    {
        /// <summary>
        /// соответствует templateSelector -> (DataTemplate -> propName)
        /// </summary> 
        private static readonly Dictionary<DataTemplateSelector, Dictionary<DataTemplate, string>> TemplatesDictionary = new Dictionary<DataTemplateSelector, Dictionary<DataTemplate, string>>();

        public static IEnumerable<string> GetAllTemplates(this DataTemplateSelector selector)
        {
            // Lists every DataTemplate property name, set or not; the query runs lazily when
            // enumerated.
            return selector.GetType().GetRuntimeProperties().Where(pi => pi.PropertyType == typeof(DataTemplate)).Select(pi => pi.Name);
        }

        public static string GetPropertyName(DataTemplateSelector selector, DataTemplate template)
        {
            Type type = selector.GetType();
            Dictionary<DataTemplate, string> dict;
            if (!TemplatesDictionary.TryGetValue(selector, out dict))
            {
                dict = new Dictionary<DataTemplate, string>();
                var propertyInfos = type.GetRuntimeProperties().Where(pi => pi.PropertyType == typeof(DataTemplate)).ToList();
                foreach (PropertyInfo pi in propertyInfos)
                {
                    var dt = (DataTemplate)pi.GetValue(selector);
                    // Unset properties are skipped; if two properties hold the same template, the
                    // later one's name wins.
                    if (dt != null) dict[dt] = pi.Name;
                }
                TemplatesDictionary[selector] = dict;
            }
            // Throws KeyNotFoundException if template is held by none of the selector's
            // properties.
            return dict[template];
        }
    }
}
