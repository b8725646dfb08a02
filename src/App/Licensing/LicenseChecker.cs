/*
 * Wraps LicenseChecker2.CheckAsync. When the returned result has Valido false, it shows an error
 * box and asks the WPF application to shut down, running both steps on the dispatcher thread when
 * there is one. In either case the result goes back to the caller. CheckLicense runs the async
 * path on a pool thread through Task.Run and blocks until it finishes.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Resources;

namespace App.Licensing
{
	internal static class LicenseChecker
	{
		public static async Task<LicenseResult> CheckLicenseAsync(string email, string licenseKey)
		{
			LicenseResult result = await LicenseChecker2.CheckAsync(email, licenseKey);
			if (!result.Valido)
			{
				// Shutdown only requests exit; this method still returns the invalid result, so
				// callers should check Valido themselves.
				RunOnUiThread(delegate
				{
					ShowError(result.ErrorReason);
					Application.Current.Shutdown();
				});
			}
			return result;
		}

		public static LicenseResult CheckLicense(string email, string licenseKey)
		{
			return Task.Run(() => CheckLicenseAsync(email, licenseKey)).GetAwaiter().GetResult();
		}

		private static void ShowError(string message)
		{
			// A null, empty or whitespace reason falls back to the resource message; Hand shows
			// the error icon.
			MessageBox.Show(string.IsNullOrWhiteSpace(message) ? ResourceStrings.GetLicenseErrorMessage() : message, ResourceStrings.GetLicenseErrorTitle(), MessageBoxButton.OK, MessageBoxImage.Hand);
		}

		private static void RunOnUiThread(Action action)
		{
			Dispatcher dispatcher = Application.Current?.Dispatcher;
			// CheckAccess is true on the dispatcher's own thread, so the action runs inline;
			// Invoke waits until the UI thread has run it.
			if (dispatcher == null || dispatcher.CheckAccess())
			{
				action();
			}
			else
			{
				dispatcher.Invoke(action);
			}
		}
	}
}
