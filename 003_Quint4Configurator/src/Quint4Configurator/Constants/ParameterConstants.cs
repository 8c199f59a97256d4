/*
 * Fixed defaults and limits, in scaled units, for output voltage, voltage drop, delays, fuse
 * settings and current, with separate values for some voltage variants.
 */
namespace Quint4Configurator.Constants
{
    public static class ParameterConstants
    {
        public const double OutputVoltageDefault = 24.1;

        /// <summary>
        /// The general drop range is -0.5 to 0.5, while the 12V lower limit is half as far below
        /// zero.
        /// </summary>
        public const double OutputVoltageDropMin = -0.5;
        public const double OutputVoltageDropMin12V = -0.25;

        public const double OutputVoltageDropMax = 0.5;

        public const double OutputVoltageDropDefault = -0.1;
        public const double OutputVoltageDropDefault12V = -0.05;
        public const double OutputVoltageDropDefault110V = -0.4;

        public const double DelayDefault = 0.1;
        public const double DelayMin = 0.0;
        public const double DelayMax = 12.0;

        public const double FuseTimeMin = 0.05;
        public const double FuseTimeMax = 12;

        public const double FuseModeVoltFactMin = 0.02;
        public const double FuseModeVoltFactMax = 12;

        /// <summary>
        /// An integer percentage, unlike the double constants above.
        /// </summary>
        public const int CurrentDefaultPercentage = 100;
        public const int CurrentOut2Min = 4;
        public const int CurrentOut2Max = 20;



    }
}
