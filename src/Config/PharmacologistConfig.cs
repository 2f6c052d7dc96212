/*
 * Loads one shared settings object from a JSON file in a Config folder on first access, creating
 * the folder and saving a default file when none exists; Save writes the current values back as
 * indented JSON.
 */
using Newtonsoft.Json;
using System.IO;

namespace MedicalComplex.Config
{
	public class PharmacologistConfig
	{
		#region static
		/// <summary>
		/// Relative path, so it resolves against the process working directory.
		/// </summary>
		private const string ConfigName = "Config/PharmacologistConfig.json";

		private static PharmacologistConfig instance;

		private static readonly object SyncObj = new object();

		public static PharmacologistConfig Default
		{
			get
			{
				if (instance != null)
				{
					return instance;
				}

				lock (SyncObj)
				{
					if (!Directory.Exists("Config"))
					{
						Directory.CreateDirectory("Config");
					}

					if (File.Exists(ConfigName))
					{
						instance = JsonConvert.DeserializeObject<PharmacologistConfig>(File.ReadAllText(ConfigName));

						return instance;
					}
					else
					{
						instance = new PharmacologistConfig();

						instance.Save();

						return instance;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// The JSON key is this text, so saved files must use it.
		/// </summary>
		[JsonProperty("Путь до файла запуска.")]
		public string RunExePath { get; set; } = "";

		[JsonProperty("Скрыть 3д Атлас")] public bool Hide3dAtlas { get; set; }


		private PharmacologistConfig()
		{
		}

		public void Save()
		{
			File.WriteAllText(ConfigName, JsonConvert.SerializeObject(this, Formatting.Indented));
		}
	}
}
