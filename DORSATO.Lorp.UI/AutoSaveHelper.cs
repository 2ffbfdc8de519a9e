/*
 * Sorts a batch of replays into XML archives under the saved-user-data folder: one archive per
 * vehicle, one holding every replay, and one holding only replays played in the last seven days.
 * SaveReplaysIntoAutoArchives drives the flow. Each nested collection class loads its stored list
 * from disk when it is built, skips replays whose unique replay ID it already holds, and writes
 * the whole list back in SaveFile. Vehicle collections are kept in a field for the life of the
 * helper, while the all-replays and recent collections are rebuilt from disk on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORSATO.Lorp.Common.Const;
using DORSATO.Lorp.Common.Info;
using DORSATO.Lorp.Common.Helpers;
using DORSATO.Lorp.Common;

namespace DORSATO.Lorp.UI
{
    public class AutoSaveHelper
    {
        #region Private buffered vars

        /// <summary>
        /// Vehicle collections built so far, matched by CollectionName. Nothing here clears it, so
        /// each later call to SaveReplaysIntoAutoArchives rewrites every collection it holds, not
        /// only those touched by that batch.
        /// </summary>
        List<VehicleAutoCollection> uberCollection = new List<VehicleAutoCollection>();

        #endregion Private buffered vars

        #region Support Classes

        /// <summary>
        /// Archive of one vehicle's replays, named by BuildAutoCollectionName and stored under a
        /// file name with unsafe characters removed.
        /// </summary>
        public class VehicleAutoCollection
        {
            public string CollectionName { get; set; }
            public string FileName { get; set; }
            public List<ReplayInfo> ReplayCollection { get; set; }

            /// <summary>
            /// The name must be set before LoadExistingReplays, which builds the path from it. The
            /// seed replay is added after the stored list is loaded, so it is checked against that
            /// list for duplicates.
            /// </summary>
            public VehicleAutoCollection(ReplayInfo seedInfo)
            {

                this.CollectionName = AutoSaveHelper.BuildAutoCollectionName(seedInfo);
                this.LoadExistingReplays();
                this.AddReplay(seedInfo);
            }

            public void LoadExistingReplays()
            {
                // Example: folder F and name "N 5-C - X" give "F\AutoCollection - N 5-C - X.xml".
                // RemoveUnsafeCharacters applies only to the name part, not to the folder.
                this.FileName = string.Format("{0}\\AutoCollection - {1}.xml", LorpFolderNFileNames.SavedUserDataFolder, this.CollectionName.RemoveUnsafeCharacters());
                System.IO.FileInfo fi = new System.IO.FileInfo(this.FileName);
                // A missing file and a null result from the reader both leave an empty list, so
                // AddReplay and SaveFile can use ReplayCollection without a null check.
                if (!fi.Exists)
                {
                    this.ReplayCollection = new List<ReplayInfo>();
                }
                else
                {
                    this.ReplayCollection = LorpSerializerHelper.ReadReplayCollection(this.FileName);
                    if (this.ReplayCollection == null)
                    {
                        this.ReplayCollection = new List<ReplayInfo>();
                    }
                }
            }

            /// <summary>
            /// Adds the replay only when no stored replay has an equal GetUniqueReplayID. The
            /// linear scan costs one ID call per stored replay.
            /// </summary>
            public void AddReplay(ReplayInfo info)
            {
                bool found = false;
                string newReplayId = info.GetUniqueReplayID();
                for (int i = 0; i < this.ReplayCollection.Count; i++)
                {
                    if (this.ReplayCollection[i].GetUniqueReplayID().Equals(newReplayId))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    this.ReplayCollection.Add(info);
            }


            /// <summary>
            /// Writes the whole list, including replays loaded from disk, to FileName.
            /// </summary>
            public void SaveFile()
            {
                LorpSerializerHelper.SaveReplayCollection(this.ReplayCollection, this.FileName);
            }
        }

        /// <summary>
        /// Archive of every replay under the fixed name AllReplaysAutoCollection. Loading and
        /// de-duplication match VehicleAutoCollection, but the name goes into the path without
        /// RemoveUnsafeCharacters.
        /// </summary>
        public class MegaAutoCollection
        {
            public string CollectionName { get; set; }
            public string FileName { get; set; }
            public List<ReplayInfo> ReplayCollection { get; set; }

            public MegaAutoCollection()
            {
                this.CollectionName = LorpFolderNFileNames.AllReplaysAutoCollection;
                this.LoadExistingReplays();
            }

            public void LoadExistingReplays()
            {
                this.FileName = string.Format("{0}\\AutoCollection - {1}.xml", LorpFolderNFileNames.SavedUserDataFolder, this.CollectionName);
                System.IO.FileInfo fi = new System.IO.FileInfo(this.FileName);
                if (!fi.Exists)
                {
                    this.ReplayCollection = new List<ReplayInfo>();
                }
                else
                {
                    this.ReplayCollection = LorpSerializerHelper.ReadReplayCollection(this.FileName);
                    if (this.ReplayCollection == null)
                    {
                        this.ReplayCollection = new List<ReplayInfo>();
                    }
                }
            }

            public void AddReplay(ReplayInfo info)
            {
                bool found = false;
                string newReplayId = info.GetUniqueReplayID();
                for (int i = 0; i < this.ReplayCollection.Count; i++)
                {
                    if (this.ReplayCollection[i].GetUniqueReplayID().Equals(newReplayId))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    this.ReplayCollection.Add(info);
            }


            public void SaveFile()
            {
                LorpSerializerHelper.SaveReplayCollection(this.ReplayCollection, this.FileName);
            }
        }

        /// <summary>
        /// Archive of replays played within the seven days before the object was built.
        /// </summary>
        public class RecentAutoCollection
        {
            public string CollectionName { get; set; }
            public string FileName { get; set; }
            public List<ReplayInfo> ReplayCollection { get; set; }
            /// <summary>
            /// Cutoff of DateTime.Now minus seven days, set after loading. AddReplay refuses
            /// replays with WhenPlayed before it, and SaveFile removes them.
            /// </summary>
            DateTime staleDate;

            public RecentAutoCollection()
            {
                this.CollectionName = LorpFolderNFileNames.AllRecentReplaysAutoCollection;
                this.LoadExistingReplays();
                this.staleDate = DateTime.Now.AddDays(-7);
            }

            public void LoadExistingReplays()
            {
                this.FileName = string.Format("{0}\\AutoCollection - {1}.xml", LorpFolderNFileNames.SavedUserDataFolder, this.CollectionName);
                System.IO.FileInfo fi = new System.IO.FileInfo(this.FileName);
                if (!fi.Exists)
                {
                    this.ReplayCollection = new List<ReplayInfo>();
                }
                else
                {
                    this.ReplayCollection = LorpSerializerHelper.ReadReplayCollection(this.FileName);
                    if (this.ReplayCollection == null)
                    {
                        this.ReplayCollection = new List<ReplayInfo>();
                    }
                }
            }

            public void AddReplay(ReplayInfo info)
            {
                bool found = false;
                string newReplayId = info.GetUniqueReplayID();
                // Replays with WhenPlayed at or after staleDate pass; older ones are dropped
                // before any duplicate check. Example: if the object is built at noon on day 10, a
                // replay from noon on day 3 exactly equals the cutoff and passes.
                if (info.WhenPlayed.CompareTo(this.staleDate) >= 0)
                {
                    for (int i = 0; i < this.ReplayCollection.Count; i++)
                    {
                        if (this.ReplayCollection[i].GetUniqueReplayID().Equals(newReplayId))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        this.ReplayCollection.Add(info);
                }
            }


            public void SaveFile()
            {
                // delete stale replays from the collection before we save
                for (int i = this.ReplayCollection.Count - 1; i >= 0; i--)
                {
                    // CompareTo below 1 means WhenPlayed is at or before staleDate, so a replay
                    // exactly at the cutoff is removed here. The loop runs backwards so that
                    // RemoveAt does not skip the next item.
                    if (this.ReplayCollection[i].WhenPlayed.CompareTo(this.staleDate) < 1)
                    {
                        this.ReplayCollection.RemoveAt(i);
                    }
                }
                // save the replays to the file
                LorpSerializerHelper.SaveReplayCollection(this.ReplayCollection, this.FileName);
            }

        }
        #endregion Support Classes
        
        #region Public Methods

        /// <summary>
        /// Vehicles with VehicleTier -1 are named by VehicleID alone; all others by nation, tier,
        /// class and common name. Example: nation N, tier 5, class C and name X give "N 5-C - X".
        /// </summary>
        protected static string BuildAutoCollectionName(ReplayInfo info)
        {
            if (info.VehicleTier == -1)
            {
                return string.Format("{0}", info.VehicleID);
            }
            else
            {
                return string.Format("{0} {1}-{2} - {3}", info.VehicleNation, info.VehicleTier, info.VehicleClass, info.VehicleCommonName);
            }
        }

        /// <summary>
        /// Sorts each replay into the archives that saveOption selects, then saves them. The recent
        /// archive is filled and saved for every option.
        /// </summary>
        public void SaveReplaysIntoAutoArchives(List<ReplayInfo> replayCollection, CrawlSaveDataOptions saveOption)
        {
            ReplayInfo info;
            string colName = string.Empty;
            VehicleAutoCollection coll = null;
            // Both are loaded from disk here, even when saveOption leaves them unsaved.
            MegaAutoCollection bigColl = new MegaAutoCollection();
            RecentAutoCollection recentColl = new RecentAutoCollection();
            bool saveAllReplaysCollection = false;
            bool saveVehicleCollections = false;
            // AutoVehicleAndAllReplays sets both flags. Each other option sets at most one, and an
            // option that matches neither leaves only the recent archive.
            if (saveOption == CrawlSaveDataOptions.AutoVehicle || saveOption == CrawlSaveDataOptions.AutoVehicleAndAllReplays)
            {
                saveVehicleCollections = true;
            }
            if (saveOption == CrawlSaveDataOptions.AutoAllReplays || saveOption == CrawlSaveDataOptions.AutoVehicleAndAllReplays)
            {
                saveAllReplaysCollection = true;
            }
            for (int i = 0; i < replayCollection.Count; i++)
            {
                // Reset so that a collection found for the previous replay is not reused.
                coll = null;
                info = replayCollection[i];
                recentColl.AddReplay(info);
                if (saveVehicleCollections)
                {
                    colName = BuildAutoCollectionName(info);
                    //let's see if our collection exists yet...
                    for (int k = 0; k < this.uberCollection.Count; k++)
                    {
                        // Collections are matched by exact, case-sensitive equality on the built
                        // name.
                        if (this.uberCollection[k].CollectionName.Equals(colName))
                        {
                            coll = this.uberCollection[k];
                            break;
                        }
                    }
                    // A new collection receives the replay through its constructor, so AddReplay
                    // is called only on an existing one.
                    if (coll == null)
                    {
                        //nope... add new collection
                        coll = new VehicleAutoCollection(info);
                        this.uberCollection.Add(coll);
                    }
                    else
                    {
                        coll.AddReplay(info);
                    }
                }

                if (saveAllReplaysCollection)
                {
                    bigColl.AddReplay(info);
                }
            }
            // Saved after the loop, so each file is written once per call whatever the number of
            // replays it received.
            if (saveVehicleCollections)
            {
                for (int k = 0; k < this.uberCollection.Count; k++)
                {
                    this.uberCollection[k].SaveFile();
                }
            }
            if (saveAllReplaysCollection)
            {
                bigColl.SaveFile();
            }
            // Saved for every option, which also prunes entries past its cutoff from the stored
            // list.
            recentColl.SaveFile();
        }

        #endregion Public Methods
    }
}
