/*
 * Status colours; Grey is 0, so an unset field reads Grey.
 */
namespace Quint4Configurator.Model
{
    public enum TrafficLight
    {
        Grey = 0,
        Red = 1,
        Green = 2,
        Yellow = 3
    }
}
