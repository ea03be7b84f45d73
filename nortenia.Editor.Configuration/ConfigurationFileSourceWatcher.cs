/*
 * A thread started by the constructor polls the file's last write time every 500 ms. When the time
 * differs from the stored one, it shows a warning, stops the loop, clears the modified flag and
 * queues a job that reloads the file on the editor's dispatcher. After the loop ends, it calls
 * Start on Datas.jobs unless that queue's Close flag is set. The stored time and the quit flag are
 * public fields that the polling thread and outside callers share.
 */
using System;
using System.Threading;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.Configuration;


namespace nortenia.Editor.Configuration
{
	public class ConfigurationFileSourceWatcher
	{

		public DateTime lastWriteTime;
		private readonly FileInfo _file;
		private static readonly object watchersLock = new object();
		private static readonly object refreshLock = new object();

		public ConfigurationFileSourceWatcher( FileInfo file)
		{
			_file = file;

			Thread thread = new Thread(Loop);
			// The time is stored before the thread starts, so the first poll compares against the
			// file as it was at construction and an untouched file triggers nothing.
			lastWriteTime = File.GetLastWriteTime(file.FullName);
			thread.Priority = ThreadPriority.Lowest;
			thread.Start();
		}

		public bool quit;
		public void Loop()
		{
			// ------------------------------
			//  lecture fichier Config
			// ------------------------------
			DateTime writeTime;
			do
			{
				try
				{
					writeTime = File.GetLastWriteTime(_file.FullName);

					if (writeTime != DateTime.MinValue)
					{
						// A MinValue stored time means none is recorded yet, so the first valid
						// reading is only stored and no reload follows.
						if (lastWriteTime.Equals(DateTime.MinValue))
							lastWriteTime = writeTime;
						else
						{
							if (!lastWriteTime.Equals(writeTime))
							{
								// actualise le temps
								lock (refreshLock)
								{
									// The time is updated before the handler runs, so one change
									// is handled once even if the handler blocks or throws.
									lastWriteTime = writeTime;
									Watcher_ConfigurationChanged();
								}
							}
						}
					}
				}
				catch (Exception exp)
				{
					// The error is reported and the loop carries on polling.
					Datas.NotifyError("", exp);
				}
				Thread.Sleep(500);

			} while (!quit);

			// restart la boucle
			if (!Datas.jobs.Close)
				Datas.jobs.Start(true);
		}

		void Watcher_ConfigurationChanged()
		{
			lock (watchersLock)
			{
				ExeConfigurationFileMap map = new ExeConfigurationFileMap();
				map.ExeConfigFilename = _file.FullName;
				ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
				try
				{
					// The message box blocks the polling thread until the user closes it, and
					// refreshLock stays held the whole time.
					MessageBox.Show("the configuration file has changed, the file must be reloaded.", "Configuration file changed", MessageBoxButton.OK, MessageBoxImage.Warning);
					// The loop ends after the current pass, so no further changes are watched once
					// a reload is pending.
					quit = true;
					Datas.IsModified = false;
					Action reload = () =>
					{
						UCConfigEdit.ConfigEdit.Load(_file.FullName);
					};

					// The reload does not run on this thread: a queued job posts the Load call to
					// the UI dispatcher.
					Datas.jobs.Add(() =>
					{
						UCConfigEdit.UniqueDispatcher.BeginInvoke(reload, DispatcherPriority.Normal);
					});
				}
				catch (Exception)
				{
					throw;
				}
			}
		}
	}
}
