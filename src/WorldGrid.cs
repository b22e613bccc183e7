/*
 * A spatial grid over the XZ rectangle spanned by cornerA and cornerB, split into gridDivisions_h
 * by gridDivisions_v sectors so sound sources and trackers can be matched by sector. Start
 * registers the singleton and builds one Bounds, one source list and one tracker list per sector.
 * AddSource and AddTracker compute the sectors an object overlaps, store them on the object and
 * append the object to those lists. RemoveSource and RemoveTracker use the stored sectors, so
 * moving an object needs a Remove before the next Add. Other code then reads the lists for each
 * sector. OnDrawGizmos draws the corners and grid lines in the editor.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is a sector index: x is the column along world X, from 0 to gridDivisions_h-1, and y is the
/// row along world Z.
/// </summary>
public struct Point
{
    public int x;
    public int y;

    public Point(int p1, int p2)
    {
        x = p1;
        y = p2;
    }
}

public class WorldGrid : MonoBehaviour
{

    public Color sphereColor = Color.yellow;
    public Color lineColor = Color.green;
    public float sphereRadius = 5.0f;

    public Vector3 cornerA = Vector3.zero;
    public Vector3 cornerB = Vector3.zero;

    public int gridDivisions_h = 5;
    public int gridDivisions_v = 5;

    /// <summary>
    /// This is the height of every sector's Bounds, centred on y = 0. With 100, a tracker collider
    /// has to reach within 50 units above or below zero to overlap.
    /// </summary>
    public float verticalCaptureDist = 100.0f;

    private float gridSize_h;
    private float gridSize_v;

    /// <summary>
    /// All three arrays are indexed [column, row].
    /// </summary>
    private Bounds[,] sectorBounds;
    private List<OPSSource>[,] sectorSources;
    private List<OPSSourceTracker>[,] sectorTrackers;

    private static WorldGrid _instance;

    /// <summary>
    /// Singleton variable for WorldGrid.
    /// </summary>
    public static WorldGrid instance
    {
        // The getter logs and returns null if no WorldGrid has run Start yet. Callers reading it
        // from their own Start may therefore see null, depending on the order in which scripts
        // start.
        get
        {
            if (!_instance)
            {
                Debug.LogError("WorldGrid does not exist. Recreate Controller from premade objects menu.");
                return null;
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        _instance = this;
        Initialize();
    }

    void Initialize()
    {
        //lower bound of grid
        Vector2 lowerBound = Vector2.zero;
        // lowerBound is a Vector2 whose y holds the world Z minimum.
        lowerBound.x = (cornerA.x < cornerB.x ? cornerA.x : cornerB.x);
        lowerBound.y = (cornerA.z < cornerB.z ? cornerA.z : cornerB.z);

        //actual grid size
        gridSize_h = Mathf.Abs(cornerA.x - cornerB.x) / gridDivisions_h;
        gridSize_v = Mathf.Abs(cornerA.z - cornerB.z) / gridDivisions_v;


        //create boundaries
        sectorBounds = new Bounds[gridDivisions_h, gridDivisions_v];
        for (int looper = 0; looper < gridDivisions_v; looper++)
        {
            for (int looper2 = 0; looper2 < gridDivisions_h; looper2++)
            {
                // A sector is centred at lower + index*size + size/2. With lowerBound.x 0 and
                // gridSize_h 20, column 2 is centred at x 50 and spans 40 to 60.
                sectorBounds[looper2, looper] = new Bounds(
                    new Vector3(lowerBound.x + looper2 * gridSize_h + gridSize_h / 2, 0, lowerBound.y + looper * gridSize_v + gridSize_v / 2)
                    , new Vector3(gridSize_h, verticalCaptureDist, gridSize_v));     
            }
        }

        

        // Each list is created once here, so the lists returned by GetAll…InSector are the grid's
        // own and stay live.
        sectorSources = new List<OPSSource>[gridDivisions_h, gridDivisions_v];
        for (int looper = 0; looper < gridDivisions_h; looper++)
        {
            for (int looper2 = 0; looper2 < gridDivisions_v; looper2++)
            {
                sectorSources[looper, looper2] = new List<OPSSource>();
            }
        }

        sectorTrackers = new List<OPSSourceTracker>[gridDivisions_h, gridDivisions_v];
        for (int looper = 0; looper < gridDivisions_h; looper++)
        {
            for (int looper2 = 0; looper2 < gridDivisions_v; looper2++)
            {
                sectorTrackers[looper, looper2] = new List<OPSSourceTracker>();
            }
        }

        List<OPSSourceTracker> trackers = new List<OPSSourceTracker>();
        OPSUpdater[] updaters = FindObjectsOfType(typeof(OPSUpdater)) as OPSUpdater[];

        trackers.Add((OPSSourceTracker)FindObjectOfType(typeof(ThreatTracker)));
        trackers.Add((OPSSourceTracker)FindObjectOfType(typeof(BossController)));

        foreach (OPSUpdater o in updaters)
        {
            trackers.Add(o);
        }

    }

    /// <summary>
    /// Scans row by row. Within a row, stopCounter goes from 0 to 1 at the first overlapping sector
    /// and from 1 to 2 at the next non-overlapping one, which ends the row. This relies on a row's
    /// overlaps being one contiguous run, which holds for a box or square. For example, overlapping
    /// columns 1 and 2 adds (1,r) and (2,r), then stops at column 3.
    /// </summary>
    public List<Point> GetSectors(OPSSourceTracker tracker)
    {
        List<Point> ret = new List<Point>();

        //try grabbing collider
        Collider col = tracker.GetTrackerCollider();
        if (col)
        {
            //row by row check for intersections
            for (int looper2 = 0; looper2 < gridDivisions_v; looper2++)
            {
                int stopCounter = 0;
                for (int looper = 0; looper < gridDivisions_h; looper++)
                {
                    // Bounds.Intersects tests all three axes, so height matters here but not in
                    // CheckRadiusBounds.
                    if (sectorBounds[looper, looper2].Intersects(col.bounds))
                    {
                        ret.Add(new Point(looper, looper2));

                        if (stopCounter == 0)
                            stopCounter++;
                    }
                    else
                    {
                        if (stopCounter == 1)
                            stopCounter++;
                    }

                    if (stopCounter == 2)
                        break;
                }
            }
        }
        //otherwise use tracker's sound radius
        else
        {
            //row by row check for radius bound intersect
            for (int looper2 = 0; looper2 < gridDivisions_v; looper2++)
            {
                int stopCounter = 0;
                for (int looper = 0; looper < gridDivisions_h; looper++)
                {
                    if (CheckRadiusBounds(sectorBounds[looper, looper2], tracker.transform.position, tracker.soundPickupRange))
                    {
                        ret.Add(new Point(looper, looper2));

                        if (stopCounter == 0)
                            stopCounter++;
                    }
                    else
                    {
                        if (stopCounter == 1)
                            stopCounter++;
                    }

                    if (stopCounter == 2)
                        break;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Sources always use the square test, sized by peakSoundRangeMax.
    /// </summary>
    public List<Point> GetSectors(OPSSource source)
    {
        List<Point> ret = new List<Point>();

        //row by row check for radius bound intersect
        for (int looper2 = 0; looper2 < gridDivisions_v; looper2++)
        {
            int stopCounter = 0;
            for (int looper = 0; looper < gridDivisions_h; looper++)
            {
                if (CheckRadiusBounds(sectorBounds[looper, looper2], source.transform.position, source.peakSoundRangeMax))
                {
                    ret.Add(new Point(looper, looper2));

                    if (stopCounter == 0)
                        stopCounter++;
                }
                else
                {
                    if (stopCounter == 1)
                        stopCounter++;
                }

                if (stopCounter == 2)
                    break;
            }
        }

        return ret;
    }

    /// <summary>
    /// Tests a square with half-width radius, not a circle, against the sector's XZ extent,
    /// ignoring Y. The comparisons are strict, so exactly touching an edge does not count. For
    /// example, origin x 45 with radius 10 spans 35 to 55 and overlaps both 20–40 and 40–60.
    /// </summary>
    private bool CheckRadiusBounds(Bounds bounds, Vector3 origin, float radius)
    {
        Vector3 min = bounds.min;
        Vector3 max = bounds.max;

        if (((origin.x + radius) > min.x) && ((origin.x - radius) < max.x) &&
            ((origin.z + radius) > min.z) && ((origin.z - radius) < max.z))
            return true;
        else
            return false;
    }


    /// <summary>
    /// This overwrites tracker.sectors without taking the tracker out of its old lists.
    /// RemoveTracker must come first, or repeated calls leave duplicates and stale entries.
    /// </summary>
    public void AddTracker(OPSSourceTracker tracker)
    {
        //refresh tracker's sectors
        tracker.sectors = GetSectors(tracker);

        //add tracker to new sectors
        foreach (Point p in tracker.sectors)
        {
            sectorTrackers[p.x, p.y].Add(tracker);
        }
    }

    public void RemoveTracker(OPSSourceTracker tracker)
    {
        foreach (Point p in tracker.sectors)
        {
            // List.Remove takes out one occurrence from each sector's list.
            sectorTrackers[p.x, p.y].Remove(tracker);
        }
    }

    public void AddSource(OPSSource source)
    {
        //refresh source's sectors
        source.sectors = GetSectors(source);

        //add source to new sectors
        foreach (Point p in source.sectors)
        {
            sectorSources[p.x, p.y].Add(source);
        }
    }

    public void RemoveSource(OPSSource source)
    {
        foreach (Point p in source.sectors)
        {
            sectorSources[p.x, p.y].Remove(source);
        }
    }

    public List<OPSSourceTracker> GetAllTrackersInSector(Point sector)
    {
        // Returns the grid's own list, so a caller's changes affect the grid. Out-of-range points
        // throw IndexOutOfRangeException.
        return sectorTrackers[sector.x, sector.y];
    }

    public List<OPSSource> GetAllSourcesInSector(Point sector)
    {
        return sectorSources[sector.x, sector.y];
    }


    /// <summary>
    /// Works from the corners alone, not from Start's arrays, so it also draws in edit mode. All
    /// lines are drawn at y = 0.
    /// </summary>
    void OnDrawGizmos()
    {
        //draw two cornor spheres
        Gizmos.color = sphereColor;
        Gizmos.DrawSphere(cornerA, sphereRadius);
        Gizmos.DrawSphere(cornerB, sphereRadius);

        //draw grid
        Gizmos.color = lineColor;

        //lower bound of grid
        Vector2 lowerBound = Vector2.zero;
        lowerBound.x = (cornerA.x < cornerB.x ? cornerA.x : cornerB.x);
        lowerBound.y = (cornerA.z < cornerB.z ? cornerA.z : cornerB.z);

        //upper bound of grid
        Vector2 upperBound = Vector2.zero;
        upperBound.x = (cornerA.x > cornerB.x ? cornerA.x : cornerB.x);
        upperBound.y = (cornerA.z > cornerB.z ? cornerA.z : cornerB.z);

        //create horizontal grid
        gridSize_v = Mathf.Abs(cornerA.z - cornerB.z) / gridDivisions_h;
        // The loop uses <= so the count includes both outer edges, giving divisions + 1 lines.
        for (int looper = 0; looper <= gridDivisions_h; looper++)
        {
            Gizmos.DrawLine(new Vector3(lowerBound.x, 0, lowerBound.y + looper * gridSize_v), 
                            new Vector3(upperBound.x, 0, lowerBound.y + looper * gridSize_v));
        }

        //create vertical grid
        gridSize_h = Mathf.Abs(cornerA.x - cornerB.x) / gridDivisions_v;
        for (int looper = 0; looper <= gridDivisions_v; looper++)
        {
            Gizmos.DrawLine(new Vector3(lowerBound.x + looper * gridSize_h, 0, lowerBound.y), 
                            new Vector3(lowerBound.x + looper * gridSize_h, 0, upperBound.y));
        }
    }
}
