/*
 * None is 0, and Automatic through Car take the values 1 to 5.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum CbfsClass
    {
        None = 0,
        Automatic,
        Relax,
        Challenging,
        Music,
        Car
    }
}
