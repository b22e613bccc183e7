/*
 * Keeps a per-frame threat score for the object it sits on: the distance-weighted loudness of the
 * sound sources in range, plus temporary boosts from boss-alerting sources, each taken back after
 * threatDecayTime. Update rebuilds the sound part every frame. Inside a "nothreat"-tagged zone,
 * Update returns early and may zero the boosts. A static instance and a static zone list are
 * shared by all callers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ThreatTracker : OPSSourceTracker {

	private static ThreatTracker _instance;


    /// <summary>
    /// Filled from tagged objects by a Start that finds it empty or left from an unloaded scene,
    /// and read by the static PointInNoThreat.
    /// </summary>
    private static GameObject[] noThreatZones = new GameObject[0];


    public static ThreatTracker instance {
		get{return _instance;}
	}

	private float totalSound;

    private float _threat;
    public float threat
    {
        // The sum of the pending boosts and this frame's sound total.
        get { return _threat + totalSound; }
    }


    public bool inNoThreat;


    public enum alertLevelOptions
    {
        Idle = 0,
        Alerted = 1,
        ChasingMoko = 2,
        ChasingPlayer = 3
    }

    private alertLevelOptions _alertLevel;
    public alertLevelOptions alertLevel
    {
        get { return _alertLevel; }
    }

    void Start() {
		_instance = this;

        if (noThreatZones.Length == 0 || !noThreatZones[0])
        {
            noThreatZones = GameObject.FindGameObjectsWithTag("nothreat");
        }
	
	}

    public float threatDecayTime=5;

    public bool clearThreatInNoThreatZone=true;

    public float currentThreatThreshold = 9999f;

    protected override void Update()
    {

        inNoThreat = PointInNoThreat(transform.position);

        if (inNoThreat)
        {
            totalSound = 0;
            if (clearThreatInNoThreatZone)
            {
                _threat = 0;
            }
            return;
        }

		totalSound = 0;

        float rng;
        float range;
        float rangeMin;

        List<OPSSource> tmpList = new List<OPSSource>();
        foreach(OPSSource tmp in sourcesInRange)
        {
            if(tmp)
            {
                if(tmp.useThreatOverride)
                {
                    totalSound += tmp.flatThreatOverride;
                }
                else
                {

                    if (tmp.creator != gameObject)
                    {
                        rng = Vector3.Distance(transform.position, tmp.transform.position);
                        rangeMin = tmp.GetRangeMin(false);
                        range = tmp.GetRangeMax(false);

                        // Linear falloff: with min 2, max 10 and distance 6, this gives 10 * (1 -
                        // 4/8) = 5, and distance equal to min gives the full range.
                        totalSound += range * (1 - ((rng - rangeMin) / (range - rangeMin)));
                    }
                }
            }
            else
            {
                // Destroyed sources are collected here and removed after the loop, because the
                // list cannot change while it is enumerated.
                tmpList.Add(tmp);
            }
        }

        foreach (OPSSource tmp in tmpList)
        {
            if(!tmp)
            {
                sourcesInRange.Remove(tmp);
            }
        }

		base.Update();
	}


    public static bool PointInNoThreat(Vector3 point)
    {
        foreach (GameObject zone in noThreatZones)
        {
            if(zone)
            {
                // Tests the axis-aligned collider bounds, not the collider's exact shape.
                if(zone.collider.bounds.Contains(point))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void NotifyAlertLevel(alertLevelOptions newLevel)
    {
        _alertLevel = newLevel;
    }



    public override void AddSource(OPSSource source)
    {
        // Only a source not already tracked starts a boost, so re-adding one does not stack.
        if(!sourcesInRange.Contains(source))
        {
            if(source.alertsBoss)
            {
                StartCoroutine(AddThreat(source.peakSoundRangeMax));
            }
        }

        base.AddSource(source);
    }

    private IEnumerator AddThreat(float amount)
    {
        if (!inNoThreat)
        {
            _threat += amount;
            // The boost lasts this long, then is taken back and clamped at zero.
            yield return new WaitForSeconds(threatDecayTime);
            _threat -= amount;
            if (_threat < 0) _threat = 0;
        }
    }

    public void ForceReduceThreat(float amount)
    {
        _threat -= amount;
        if (_threat < 0) _threat = 0;
    }

    public void ClearThreat()
    {
        _threat = 0;
        // Stops the pending AddThreat coroutines so that their later subtraction cannot act on the
        // cleared value.
        StopAllCoroutines();
    }

}
