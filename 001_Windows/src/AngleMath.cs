/*
 * Converts between angles in degrees and points in WPF's y-down coordinates. An angle of 0 lies
 * along +X, and angles grow toward +Y, which turns clockwise on screen. PointOnCircle and
 * AngleBetween are inverses of each other. NormalizeAngle folds angles into [0, 360) for
 * AngleDifference and PointOnCircle.
 */
using System;
using System.Windows;

internal static class AngleMath
{
    /// <summary>
    /// Picks the quadrant from the signs of the offsets and adds the reference angle from Atan of
    /// |dy/dx|, so the result lies in [0, 360); e.g. offset (-1, -1) gives 45 + 180 = 225. The axis
    /// cases return 0, 90, 180 or 270 without dividing, and coincident points fall through to 0.
    /// </summary>
    public static double AngleBetween(Point ptCenter, Point pt)
    {
        double xDiff = pt.X - ptCenter.X;
        double yDiff = pt.Y - ptCenter.Y;

        if (xDiff > 0 && yDiff >= 0)
        {
            return Math.Atan(Math.Abs(yDiff / xDiff)) * (180 / Math.PI);
        }
        else if (xDiff == 0 && yDiff > 0)
        {
            return 90;
        }
        else if (xDiff < 0 && yDiff > 0)
        {
            return 180 - Math.Atan(Math.Abs(yDiff / xDiff)) * (180 / Math.PI);
        }
        else if (yDiff == 0 && xDiff < 0)
        {
            return 180;
        }
        else if (xDiff < 0 && yDiff < 0)
        {
            return Math.Atan(Math.Abs(yDiff / xDiff)) * (180 / Math.PI) + 180;
        }
        else if (xDiff == 0 && yDiff < 0)
        {
            return 270;
        }
        else if (xDiff > 0 && yDiff < 0)
        {
            return 360 - Math.Atan(Math.Abs(yDiff / xDiff)) * (180 / Math.PI);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns how far to turn with increasing angle from start to end, in [0, 360): start 350 and
    /// end 10 give 360 - 340 = 20, and equal angles give 0.
    /// </summary>
    public static double AngleDifference(double angleStart, double angleEnd)
    {
        angleStart = NormalizeAngle(angleStart);
        angleEnd = NormalizeAngle(angleEnd);

        if (angleStart > angleEnd)
        {
            return 360 - (angleStart - angleEnd);
        }
        else if (angleStart < angleEnd)
        {
            return angleEnd - angleStart;
        }

        return 0;
    }

    public static Point PointOnCircle(Point ptCenter, double radius, double direction)
    {
        direction = NormalizeAngle(direction);
        Point ptReturn = new Point(0, 0);
        if (direction <= 90)
        {
            ptReturn.X = radius * Math.Cos((direction) * (Math.PI / 180)) + ptCenter.X;
            ptReturn.Y = radius * Math.Sin((direction) * (Math.PI / 180)) + ptCenter.Y;
        }
        else if (direction <= 180)
        {
            ptReturn.X = ptCenter.X - radius * Math.Cos((180 - direction) * (Math.PI / 180));
            ptReturn.Y = radius * Math.Sin((180 - direction) * (Math.PI / 180)) + ptCenter.Y;
        }
        else if (direction <= 270)
        {
            ptReturn.X = ptCenter.X - radius * Math.Cos((direction - 180) * (Math.PI / 180));
            ptReturn.Y = ptCenter.Y - radius * Math.Sin((direction - 180) * (Math.PI / 180));
        }
        else
        {
            ptReturn.X = radius * Math.Cos((360 - direction) * (Math.PI / 180)) + ptCenter.X;
            ptReturn.Y = ptCenter.Y - radius * Math.Sin((360 - direction) * (Math.PI / 180));
        }

        return ptReturn;
    }

    /// <summary>
    /// Removes or adds one full turn per pass, so -30 becomes 330, 725 becomes 5 and 360 itself
    /// becomes 0.
    /// </summary>
    public static double NormalizeAngle(double angle)
    {
        while (angle < 0 || angle >= 360)
        {
            if (angle >= 360)
            {
                angle -= 360;
            }
            else if (angle <= 0)
            {
                angle += 360;
            }
        }

        return angle;
    }
}
