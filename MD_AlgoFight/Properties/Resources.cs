using System.Resources;

namespace MD_AlgoFight.Properties
{
    /// <summary>
    /// The library's embedded resources (Resources.resx), such as card icons stored by card name.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("MD_AlgoFight.Properties.Resources", typeof(Resources).Assembly);
    }
}
