/*
 * Declares a class with no members besides an empty parameterless constructor.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class CH_OptMenuSlider
	{
		public CH_OptMenuSlider ()
		{
		}
	}
}
