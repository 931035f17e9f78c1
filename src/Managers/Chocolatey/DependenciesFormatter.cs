/*
 * Turns a pipe-separated dependency string into readable entries that carry comparison signs.
 */
using System;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Managers.Chocolatey
{
	class DependenciesFormatter
	{
		/// <summary>
		/// For example "a:(1.0, 2.0)" becomes "a (&gt; 1.0 &amp;&amp; &lt; 2.0)", and "b:[1.0, ]"
		/// becomes "b (≥ 1.0)".
		/// </summary>
		public string[] Execute(string dependencies)
		{
			var hasMaximumVersion = false;
			var splittedDependencies = dependencies.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for (var i = 0; i < splittedDependencies.Length; i++)
			{
				splittedDependencies[i] = splittedDependencies[i].Replace(":", " ").Trim();
				if (splittedDependencies[i].EndsWith("]"))
				{
					// Once one entry ends with ']', the flag stays true for all later entries, so
					// their second bound gets ≥ instead of <.
					hasMaximumVersion = true;
				}

				splittedDependencies[i] = splittedDependencies[i].Replace("(", "(> ");
				splittedDependencies[i] = splittedDependencies[i].Replace("[", "(≥ ");
				splittedDependencies[i] = splittedDependencies[i].Replace(", ]", ")");
				splittedDependencies[i] = splittedDependencies[i].Replace(", ", " && ");

				if (splittedDependencies[i].Contains("&&")) {splittedDependencies[i] = hasMaximumVersion ? splittedDependencies[i].Replace("&& ", "&& ≥ ") : splittedDependencies[i].Replace("&& ", "&& < ");}
			}

			return splittedDependencies;
		}
	}
}
