/*
 * Names the four wheel corners by index, with nonOfThem at 4.
 */
using UnityEngine;

enum DriveType
{
    FrontLeft = 0,
    FrontRight = 1,
    RearLeft = 2,
    RearRight = 3,
    nonOfThem = 4

}
