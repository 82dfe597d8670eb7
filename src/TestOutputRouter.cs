/*
 * Maps output keys to data displays taken from a shared display pool and pushes analysis suites
 * into them. Route resolves a display through GetDisplay in three steps. It first tries the local
 * Hashtable. It then tries an existing pool display whose suite carries the same key, or a blank
 * one. Failing both, it takes a new pool display, closing displays chosen by
 * ClosingDisplaySelector when the pool refuses. The pool receives IsUsing at construction, so the
 * map also records which displays this router holds.
 */
using System;
using System.Collections;
using AnalysisOperation = Agilent.B1500.Analysis.Operation;
using AnalysisMethods = Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.Test.Operation
{
    public class TestOutputRouter
    {
        /// <summary>
        /// Keyed by output key; values are displays obtained from displayPool, and IsUsing answers
        /// by scanning these values.
        /// </summary>
        private Hashtable map;
        private AnalysisOperation.DataDisplayPool displayPool;

        public TestOutputRouter(AnalysisOperation.DataDisplayPool displayPool)
        {
            if (displayPool==null)
            {
                throw(new ArgumentNullException());
            }
            this.displayPool = displayPool;
            // Registers IsUsing as the pool's QueryUsing callback, so the pool can ask whether a
            // base display is currently mapped here.
            this.displayPool.SetIsBaseDisplayUsingQuery
                (new AnalysisOperation.DataDisplayPool.QueryUsing(IsUsing));
            map = new Hashtable();
        }

        public void Route(AnalysisMethods.IAnalysisSuite suite)
        {
            if (suite == null)
            {
                throw(new ArgumentNullException());
            }
            AnalysisOperation.DataDisplay display;

            // The AutoRef wraps the suite for the lookup and update, and the using block disposes
            // it even if GetDisplay throws.
            using (new AutoRef(suite))
            {
                display = GetDisplay(suite.OutputKey);
                display.Update(new AnalysisMethods.IAnalysisSuite[] { suite });
            }
        }

        public void Route(AnalysisMethods.IAnalysisSuite suite, AnalysisOperation.DataDisplayMode displayMode)
        {
            if (suite == null)
            {
                throw(new ArgumentNullException());
            }
            AnalysisOperation.DataDisplay display;

            using (new AutoRef(suite))
            {
                display = GetDisplay(suite.OutputKey);
                // The mode is assigned before Update, so the update runs with the requested mode
                // already set.
                display.DisplayMode = displayMode;
                display.Update(new AnalysisMethods.IAnalysisSuite[] { suite });
            }
        }

        public AnalysisOperation.DataDisplay Lookup(AnalysisMethods.IAnalysisSuite suite)
        {
            if (suite==null)
            {
                throw(new ArgumentNullException());
            }

            using (new AutoRef(suite))
            {
                // Searches by suite membership rather than by key and returns the first display
                // whose Suites contain it; Hashtable order is unspecified, so with several matches
                // the pick is arbitrary.
                foreach(AnalysisOperation.DataDisplay display in map.Values)
                {
                    if (display.Suites.Contains(suite))
                    {
                        return display;
                    }
                }
            }
            return null;
        }

        public AnalysisOperation.DataDisplay Lookup(string outputKey)
        {
            // An unknown key gives null; a null key makes ContainsKey throw ArgumentNullException.
            if (!map.ContainsKey(outputKey))
            {
                return null;
            }
            return (AnalysisOperation.DataDisplay)map[outputKey];
        }

        public void Clear()
        {
            // The map is emptied first, so any IsUsing query made while the pool cleans up answers
            // false for every display.
            map.Clear();
            displayPool.CleanupBaseDisplays();
        }

        private bool IsUsing(AnalysisOperation.DataDisplay target)
        {
            foreach(AnalysisOperation.DataDisplay display in map.Values)
            {
                if (display.Equals(target))
                {
                    return true;
                }
            }
            return false;
        }

        private AnalysisOperation.DataDisplay GetDisplay(string outputKey)
        {
            AnalysisOperation.DataDisplay display = GetDisplayFromMap(outputKey);

            if (display == null)
            {
                display = GetExistenceDisplayFromPool(outputKey);
            }

            if (display == null)
            {
                return GetNewDisplayFromPool(outputKey);
            }

            // Only reused displays are waited on, because a fresh display from
            // GetNewDisplayFromPool returns above without a wait. A false result aborts the route
            // with InvalidOperationException.
            if (display.WaitForCompletion())
            {
                return display;
            }
            else
            {
                throw(new InvalidOperationException());
            }
        }

        private AnalysisOperation.DataDisplay GetDisplayFromMap(string outputKey)
        {
            if (map.ContainsKey(outputKey))
            {
                ((AnalysisOperation.DataDisplay)map[outputKey]).RepeatFlag = true;
                return (AnalysisOperation.DataDisplay)map[outputKey];
            }

            // With no exact key, a mapped display whose AnalysisSuite is null is reused; it stays
            // under its old key and the map is left unchanged.
            foreach(AnalysisOperation.DataDisplay display in map.Values)
            {
                if (display.AnalysisSuite == null)
                {
                    display.RepeatFlag = true;
                    return display;
                }
            }
            return null;
        }

        private AnalysisOperation.DataDisplay GetExistenceDisplayFromPool(string outputKey)
        {
            AnalysisOperation.DataDisplay[] displays = displayPool.BaseDisplays;
            AnalysisOperation.DataDisplay blank = null;

            // Example: pool [A with key "x", B blank, C with key "y"]; key "y" maps and returns C,
            // key "z" maps and returns B, the first blank seen. A match returns at once even if a
            // blank came earlier.
            for (int i = 0; i < displays.Length; i++)
            {
                AnalysisMethods.IAnalysisSuite suite = displays[i].AnalysisSuite;

                if (suite != null)
                {
                    if (suite.OutputKey.Equals(outputKey))
                    {
                        // Add meets no duplicate here, since GetDisplay calls this only after
                        // GetDisplayFromMap found no entry for outputKey.
                        map.Add(outputKey, displays[i]);
                        return displays[i];
                    }
                }
                else if (blank == null)
                {
                    blank = displays[i];
                }
            }

            if (blank != null)
            {
                map.Add(outputKey, blank);
            }
            return blank;
        }

        private AnalysisOperation.DataDisplay GetNewDisplayFromPool(string outputKey)
        {
            AnalysisOperation.DataDisplay display;

            try
            {
                display = displayPool.GetBaseDisplay();
                map.Add(outputKey, display);
                return display;
            }
            catch(AnalysisOperation.TooManyBaseDataDisplayException)
            {
                // When the pool is full, displays picked by the selector are unmapped and closed,
                // then allocation is tried once more; a second TooManyBaseDataDisplayException
                // propagates to the caller.
                TryNeedlessDisplaysClosing();

                display = displayPool.GetBaseDisplay();
                map.Add(outputKey, display);
                return display;
            }
        }

        private void TryNeedlessDisplaysClosing()
        {
            AnalysisOperation.ClosingDisplaySelector selector;

            selector = new AnalysisOperation.ClosingDisplaySelector(displayPool.BaseDisplays);

            selector.Invoke();
            AnalysisOperation.DataDisplay[] closingDisplays = selector.ClosingDisplays;

            for (int i = 0; i < closingDisplays.Length; i++)
            {
                // Entries are removed by value, so a display leaves the map under whatever key
                // it was mapped with before its form closes.
                foreach (object key in new ArrayList(map.Keys))
                {
                    if (closingDisplays[i].Equals(map[key]))
                    {
                        // Removal inside the loop works because the keys were copied into an
                        // ArrayList; enumerating the live map.Keys while removing would make the
                        // enumerator throw InvalidOperationException.
                        map.Remove(key);
                    }
                }
                // The form closes only after its map entries are gone, so IsUsing no longer
                // reports the display once closing starts.
                closingDisplays[i].Form.Close();
            }
        }
    }
}
