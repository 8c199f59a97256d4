/*
 * Describes one asset by server path, category and language.
 */
namespace Quint4Configurator.Model
{
	public class AssetFile
	{
		public string AssetServerPath { get; set;}

		public string AssetCategory { get; set;}

		public string Language { get; set;}

		public AssetFile ()
		{
		}
	}
}
