/*
 * A base page whose three virtual loading hooks do nothing: Load returns null, and the error and
 * completion handlers are empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ModelImporter
{
    public class Inspector : Page
    {
        internal virtual object Load(System.Action<int, string> ReportProgress, object argument)
        {
            return null;
        }

        internal virtual void OnLoadError(Exception ex)
        {
        }

        internal virtual void OnLoadCompleted(object result)
        {
        }
    }
}
