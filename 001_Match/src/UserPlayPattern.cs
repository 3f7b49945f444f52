/*
 * Accumulates per-user play statistics: hit-direction counts in two DirectionHitBall entries and,
 * for each (isPitcher, isLeft) pair, nine pitch-course counters with matching totals. Callers add
 * counts through AddHotColdCount or SetHotColdCount and read ratios through GetHotColdRatio. All
 * of these go through GetHotColdData, which creates a missing record on demand, so even reads can
 * grow the list. Clone makes an independent copy, while CopyTo only hands over references.
 */
using System.Collections.Generic;

public class UserPlayPattern
{
    public DirectionHitBall[] directionHitBall;
    public List<LocationHotCold> locationHotCold;

    public UserPlayPattern()
    {
        // Exactly two entries; Clone and Reset loop over both by a fixed count.
        directionHitBall = new DirectionHitBall[2];
        for(int i = 0; i < 2; i++)
            directionHitBall[i] = new DirectionHitBall();

        locationHotCold = new List<LocationHotCold>();
    }

    public UserPlayPattern Clone()
    {
        UserPlayPattern clone = new UserPlayPattern();
        
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                // Copies the three direction counters of each entry by value, so the clone's
                // arrays are separate.
                clone.directionHitBall[i].direction[j] = directionHitBall[i].direction[j];
            }
        }

        for (int i = 0; i < locationHotCold.Count; ++i)
        {
                clone.locationHotCold.Add(locationHotCold[i].Clone());
        }

        return clone;
    }

    public void CopyTo(ref UserPlayPattern upp)
    {
        // Both objects end up sharing the same array and list, so later changes through either are
        // seen by both.
        upp.directionHitBall = directionHitBall;
        upp.locationHotCold = locationHotCold;
    }

    public void Reset()
    {
        for (int i = 0; i < 2; ++i)
            directionHitBall[i].Reset();

        locationHotCold.Clear();
    }

    public List<LocationHotCold> GetHotColdData()
    {
        // Returns the live list, not a copy.
        return locationHotCold;
    }

    public LocationHotCold GetHotColdData(bool isPitcher, bool isLeft)
    {
        LocationHotCold data = null;
        for (int i = 0; i < locationHotCold.Count; i++)
        {
            // Keeps the last match if several records share the pair. With no match, a zeroed
            // record is created and stored.
            if (locationHotCold[i].isPitcher == isPitcher && locationHotCold[i].isLeft == isLeft)
                data = locationHotCold[i];
        }

        if (data == null)
        {
            data = new LocationHotCold();
            data.isPitcher = isPitcher;
            data.isLeft = isLeft;
            locationHotCold.Add(data);
        }

        return data;
    }

    public void SetHotColdCount(bool isPitcher, bool isLeft, int[] hotColdTotal, int[] hotColdCount)
    {
        var locationHotCold = GetHotColdData(isPitcher, isLeft);

        // Copies at most nine slots. hotColdTotal is read at the same index, so it must be at
        // least as long as the number of slots copied.
        for (int i = 0; i < hotColdCount.Length; i++)
        {
            if (locationHotCold.count.Length <= i)
                break;

            locationHotCold.total[i] = hotColdTotal[i];
            locationHotCold.count[i] = hotColdCount[i];
        }
    }

    public void AddHotColdCount(bool isPitcher, bool isLeft, int[] hotColdCount)
    {
        var locationHotCold = GetHotColdData(isPitcher, isLeft);

        for (int i = 0; i < hotColdCount.Length; i++)
        {
            if (locationHotCold.count.Length <= i)
                break;

            locationHotCold.count[i] += hotColdCount[i];
        }
    }

    //!@ 코스별로 카운트 수를 넣는다.
    public void AddHotColdCount(bool isPitcher, bool isLeft, PitchCourse course, int hotColdCount, bool isOut)
    {
        var locationHotCold = GetHotColdData(isPitcher, isLeft);
        if (locationHotCold.count.Length <= (int)course)
            return;

        // total counts every pitch to the course while count skips outs, so the ratio is the
        // non-out share. Three calls with one out give count 2, total 3, ratio about 0.67.
        if (!isOut)
            locationHotCold.count[(int)course] += hotColdCount;

        locationHotCold.total[(int)course] += hotColdCount;
    }

    // 코스별 비율을 리턴한다.
    public bool GetHotColdRatio(bool isPitcher, bool isLeft, ref float[] ratio)
    {
        // A caller-supplied array needs at least nine slots.
        if (ratio == null)
            ratio = new float[9];

        var locationHotCold = GetHotColdData(isPitcher, isLeft);

        for (int i = 0; i < locationHotCold.count.Length; i++)
        {
            if (locationHotCold.total[i] == 0)
            {
                // -1 marks a course with no data, unlike 0, which means data with no counted
                // results.
                ratio[i] = -1;
            }
            else
            {
                // The indexer returns count / total, for example 2 / 4 = 0.5.
                ratio[i] = locationHotCold[i];
            }
        }

        return true;
    }

    // 좌우를 합산한 코스별 비율을 리턴한다.
    public bool GetHotColdRatio(bool isPitcher, ref float[] ratio)
    {
        if (ratio == null)
            ratio = new float[9];

        var locationHotColdL = GetHotColdData(isPitcher, true);
        var locationHotColdR = GetHotColdData(isPitcher, false);

        for (int i = 0; i < 9; i++)
        {
            if (locationHotColdL.total[i] + locationHotColdR.total[i] == 0)
            {
                ratio[i] = -1;
            }
            else
            {
                if (locationHotColdL.count[i] + locationHotColdR.count[i] == 0)
                {
                    ratio[i] = 0;
                }
                else
                {
                    // The left and right records are summed before dividing: counts 1 and 2 over
                    // totals 2 and 4 give 3 / 6 = 0.5.
                    ratio[i] = (float)(locationHotColdL.count[i] + locationHotColdR.count[i]) /
                               (locationHotColdL.total[i] + locationHotColdR.total[i]);
                }
            }
        }

        return true;
    }

    public class DirectionHitBall
    {
        public int[] direction;

        public DirectionHitBall()
        {
            direction = new int[3];
        }

        public float Left
        {
            get
            {
                // Testing the numerator also avoids dividing by zero when all three counters are
                // 0. Counters {2, 1, 1} give Left 0.5.
                return direction[0] == 0 ? 0 : (float)direction[0] / (direction[0] + direction[1] + direction[2]);
            }
        }

        public float Center
        {
            get
            {
                return direction[1] == 0 ? 0 : (float)direction[1] / (direction[0] + direction[1] + direction[2]);
            }
        }

        public float Right
        {
            get
            {
                return direction[2] == 0 ? 0 : (float)direction[2] / (direction[0] + direction[1] + direction[2]);
            }
        }

        public void Reset()
        {
            for (int i = 0; i < 3; i++)
            {
                direction[i] = 0;
            }
        }
    }

    public class LocationHotCold
    {
        public bool isPitcher;
        public bool isLeft;
        public int[] total;
        public int[] count;

        public LocationHotCold()
        {
            total = new int[9];
            count = new int[9];
        }

        public float this[int index]
        {
            get
            {
                // Returns 0 both for no data and for data with no counts; GetHotColdRatio tells
                // these apart by checking total itself.
                if (total[index] == 0 || count[index] == 0)
                    return 0;

                return (float)count[index] / total[index];
            }
        }

        public LocationHotCold Clone()
        {
            LocationHotCold clone = new LocationHotCold();

            clone.isPitcher = isPitcher;
            clone.isLeft = isLeft;

            for (int i = 0; i < 9; ++i)
            {
                clone.total[i] = total[i];
                clone.count[i] = count[i];
            }

            return clone;
        }
    }
}
