/*
 * Holds the asset file list for a product; the list starts null.
 */
using System.Collections.Generic;

namespace Quint4Configurator.Model
{
	public class ProductInformation
	{

		public List<AssetFile> AssetList { get; set; }


		public ProductInformation ()
		{
		}
	}
}
