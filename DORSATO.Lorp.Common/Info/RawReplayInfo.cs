/*
 * Holds the raw comma-separated text sections read from one replay, together with parse-status
 * flags and metadata strings, and exposes each section as an array of fields. The constructor
 * gives every raw section a placeholder so that the split properties have text to work on. Each
 * array property splits its raw string again on every read.
 */
using System;

namespace DORSATO.Lorp.Common.Info
{
    public class RawReplayInfo
    {
        /// <summary>
        /// Separator array for String.Split, holding the single comma set in the constructor and
        /// shared by all five split properties.
        /// </summary>
        string[] split = new string[1];
        
        public RawReplayInfo()
        {
            split[0] = ",";
            
            ErrorsWhileParsing = false;
            IsComplete = false;
            MetaInfo = string.Empty;
            // The placeholder contains no comma, so until real data is assigned each split
            // property returns a one-element array holding this text.
            RawGeneralData = "Not available";
            RawPlayerData = "Not available";
            RawPersonalData = "Not available";
            RawPersonalDetailsData = "Not available";
            RawPlayerScoreboardData = "Not available";
        }   // public RawReplayInfo()
        
        
        /// <summary>
        /// These four properties and ReplayFilename are not set in the constructor and stay null
        /// until assigned.
        /// </summary>
        public string MetaReplayVersionMajor{get;set;}
        public string ProcessingDuration{get;set;}
        public bool ErrorsWhileParsing{get;set;}
        public bool IsComplete{get;set;}
        public string ReplayFilename{get;set;}
        public string RawParser{get;set;}
        public string RawGeneralData{get;set;}
        public string RawPlayerData{get;set;}
        public string RawPersonalData{get;set;}
        public string RawPersonalDetailsData{get;set;}
        public string RawPlayerScoreboardData{get;set;}
        public string MetaInfo{get;set;}
        
        public string[] GeneralData
        {
            get
            {
                // RemoveEmptyEntries drops empty fields between adjacent commas, so "a,,b" yields
                // two elements and later positions shift left; a new array is built on each read.
                return RawGeneralData.Split(split, StringSplitOptions.RemoveEmptyEntries);
            }
        }   // public string[] GeneralData
        
        public string[] PlayerData
        {
            get
            {
                return RawPlayerData.Split(split, StringSplitOptions.RemoveEmptyEntries);
            }
        }   // public string[] PlayerData
        
        public string[] PlayerScoreboardData
        {
            get
            {
                return RawPlayerScoreboardData.Split(split, StringSplitOptions.RemoveEmptyEntries);
            }
        }   // public string[] PlayerScoreboardData
        
        public string[] PersonalData
        {
            get
            {
                return RawPersonalData.Split(split, StringSplitOptions.RemoveEmptyEntries);
            }
        }   // public string[] PersonalData
        
        public string[] PersonalDetailsData
        {
            get
            {
                return RawPersonalDetailsData.Split(split, StringSplitOptions.RemoveEmptyEntries);
            }
        }   // public string[] PersonalDetailsData
    }   // public class RawReplayInfo
}   // namespace DORSATO.Lorp.Common.Info
