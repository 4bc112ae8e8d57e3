/*
 * Looks up the cosine and sine of whole-degree angles from fixed tables of precomputed doubles,
 * with no call into a math library. Only multiples of 15 from 0 to 360 have entries. Both methods
 * first bring a negative angle into range by adding 360 once, then switch on the exact value. Any
 * angle without an entry returns 0. The methods are static and share no state, so they can be
 * called in any order.
 */
using UnityEngine;
// This is sin and cos value.so convert this into double.
public class SPConstants : MonoBehaviour {

    /// <summary>
    /// Gets its result by exact match on the angle in degrees. Only multiples of 15 from -360 to
    /// 360 find an entry.
    /// </summary>
    public static double getCosValue(int angle)
    {

        // A single addition of 360 maps -360..-1 onto 0..359; for example, -45 becomes 315 and
        // returns 0.7071067811865476. An angle below -360 stays negative after the addition and
        // matches no case.
        if (angle < 0)
        {
            angle = 360 + angle;
        }
        // This starting value is what any unmatched angle returns; for example, 20 or 400 gives 0,
        // the same as the real entries at 90 and 270, so a caller cannot tell a miss from a true
        // zero.
        double  cosValue = 0;
        switch(angle)
        {
            case 0:
                cosValue = 1;
                break;
            case 15:
                cosValue = 0.9659258262890683;
                break;
            case 30:
                cosValue =  0.8660254037844386;
                break;
            case 45:
                cosValue = 0.7071067811865476;
                break;
            case 60:
                cosValue = 0.5;
                break;
            case 75:
                cosValue = 0.25881904510252074;
                break;
            case 90:
                cosValue = 0;
                break;
            case 105:
                cosValue = -0.25881904510252074;
                break;
            case 120:
                cosValue = -0.5;
                break;
            case 135:
                cosValue = -0.7071067811865476;
                break;
            case 150:
                cosValue = -0.8660254037844386;
                break;
            case 165:
                cosValue = -0.9659258262890683;
                break;
            case 180:
                cosValue = -1;
                break;
            case 195:
                cosValue = -0.9659258262890683;
                break;
            case 210:
                cosValue = -0.8660254037844386;
                break;
            case 225:
                cosValue = -0.7071067811865476;
                break;
            case 240:
                cosValue = -0.5;
                break;
            case 255:
                cosValue = -0.25881904510252074;
                break;
            case 270:
                cosValue = 0;
                break;
            case 285:
                cosValue = 0.25881904510252074;
                break;
            case 300:
                cosValue = 0.5;
                break;
            case 315:
                cosValue = 0.7071067811865476;
                break;
            case 330:
                cosValue = 0.8660254037844386;
                break;
            case 345:
                cosValue = 0.9659258262890683;
                break;
            // Keeping both 0 and 360 lets a direct 360 match, while -360 folds to 0 and matches
            // too; both return 1.
            case 360:
                cosValue = 1;
                break;
        }
        return cosValue;
    }
    /// <summary>
    /// Works like getCosValue, with the same negative fold, the same 15-degree entries and the same
    /// 0 for a miss; for example, -90 becomes 270 and returns -1.
    /// </summary>
    public static double getSinValue(int angle)
    {
        double sinValue = 0;
        if (angle < 0)
        {
            angle = 360 + angle;
        }
        switch (angle)
        {
            case 0:
                sinValue = 0;
                break;
            case 15:
                sinValue = 0.25881904510252074;
                break;
            case 30:
                sinValue = 0.5;
                break;
            case 45:
                sinValue = 0.7071067811865476;
                break;
            case 60:
                sinValue = 0.8660254037844386;
                break;
            case 75:
                sinValue = 0.9659258262890683;
                break;
            case 90:
                sinValue = 1;
                break;
            case 105:
                sinValue = 0.9659258262890683;
                break;
            case 120:
                sinValue = 0.8660254037844386;
                break;
            case 135:
                sinValue = 0.7071067811865476;
                break;
            case 150:
                sinValue = 0.5;
                break;
            case 165:
                sinValue = 0.25881904510252074;
                break;
            case 180:
                sinValue = 0;
                break;
            case 195:
                sinValue = -0.25881904510252074;
                break;
            case 210:
                sinValue = -0.5;
                break;
            case 225:
                sinValue = -0.7071067811865476;
                break;
            case 240:
                sinValue = -0.8660254037844386;
                break;
            case 255:
                sinValue = -0.9659258262890683;
                break;
            case 270:
                sinValue = -1;
                break;
            case 285:
                sinValue = -0.9659258262890683;
                break;
            case 300:
                sinValue = -0.8660254037844386;
                break;
            case 315:
                sinValue = -0.7071067811865476;
                break;
            case 330:
                sinValue = -0.5;
                break;
            case 345:
                sinValue = -0.25881904510252074;
                break;
            // An entry at 360 as well as at 0 means either end of the range returns 0 without
            // extra wrapping.
            case 360:
                sinValue = 0;
                break;
        }
        return sinValue;
    }
}
