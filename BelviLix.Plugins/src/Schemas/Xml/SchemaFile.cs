/*
 * Holds the XSD file names of the product schemas as string constants: one per product family,
 * plus shared common, AHU common and product list schemas.
 */
namespace BelviLix.Plugins.Schemas.Xml
{
    public class SchemaFile
    {
        /// <summary>
        /// Const values are copied into the code that calls them, so renaming one requires
        /// rebuilding every assembly that uses it.
        /// </summary>
        public const string ActuatorDatabase = "ActuatorDbSchema.xsd";
        public const string AhuCommon = "AhuCommonSchema.xsd";
        public const string AhuComponent = "AhuComponentSchema.xsd";
        public const string Ahu = "AhuSchema.xsd";
        public const string AirDevice = "AirDeviceSchema.xsd";
        public const string ClimateBeam = "ClimateBeamSchema.xsd";
        public const string Common = "CommonSchema.xsd";
        public const string Fan = "FanSchema.xsd";
        public const string HoodProject = "HoodProjectSchema.xsd";
        public const string ProductList = "ProductList.xsd";
        public const string Pump = "PumpSchema.xsd";
        public const string Silencer = "SilencerSchema.xsd";
        public const string SpaceProject = "SpaceProjectSchema.xsd";
        public const string ValveDatabase = "ValveDbSchema.xsd";
    }
}
