/*
 * Names the four sides: Left, Top, Right and Bottom.
 */
namespace Renvirel.Document
{
    enum ControlsideType
    {
        Left, Top, Right, Bottom
    }
}
