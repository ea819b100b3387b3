/*
 * Keeps two static, index-aligned lists that describe the column filters: the column names and
 * whether each column starts checked. SetFilters is the entry point. It empties both lists,
 * refills the 14 names, then adds one of two 14-entry default check patterns depending on the
 * selected tab. Because the lists are static, every caller shares them, and a caller reading them
 * relies on position i of one list matching position i of the other.
 */
using ZALRINIA.Aplikacija.DataBase.Resources;
using System;
using System.Collections.Generic;

namespace ZALRINIA.Aplikacija.DataBase
{
    public static class Filters
    {
        
        /// <summary>
        /// Filled by SetFiltersName; entry i pairs with filtersChecked[i].
        /// </summary>
        public static List<String> filtersName = new List<String>();

        public static List<bool> filtersChecked = new List<bool>();

        /// <summary>
        /// The order of these adds sets the index that each check flag in the two checking methods
        /// refers to, so reordering here requires reordering both patterns.
        /// </summary>
        public static void SetFiltersName()
        {
            filtersName.Add(DBResource.batteryIDColumnName);
            filtersName.Add(DBResource.manufacturerColumnName);
            filtersName.Add(DBResource.modelColumnName);
            filtersName.Add(DBResource.manufacturingDateColumnName);
            filtersName.Add(DBResource.numberOfCellsColumnName);
            filtersName.Add(DBResource.commisionDateColumnName);
            filtersName.Add(DBResource.typeOfLoadColumnName);
            filtersName.Add(DBResource.cellVoltageColumnName);
            filtersName.Add(DBResource.serialNumberColumnName);
            filtersName.Add(DBResource.ratedCapacityColumnName);
            filtersName.Add(DBResource.notesColumnName);
            filtersName.Add(DBResource.creationDateColumnName);
            filtersName.Add(DBResource.testTypeColumnName);
            filtersName.Add(DBResource.locationColumnName);
        }

        /// <summary>
        /// Database-tab defaults: 6 of 14 are checked (indices 0, 1, 2, 7, 9, 10), e.g. cell
        /// voltage at index 7 is on.
        /// </summary>
        public static void SetDatabaseFiltersChecking()
        {
            filtersChecked.Add(true);
            filtersChecked.Add(true);
            filtersChecked.Add(true);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
            filtersChecked.Add(true);
            filtersChecked.Add(false);
            filtersChecked.Add(true);
            filtersChecked.Add(true);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
        }

        /// <summary>
        /// Results-tab defaults: 8 of 14 are checked (indices 0, 1, 2, 4, 5, 11, 12, 13), e.g.
        /// number of cells at index 4 is on here but off for the database tab.
        /// </summary>
        public static void SetResultsFiltersChecking()
        {
            filtersChecked.Add(true);
            filtersChecked.Add(true);
            filtersChecked.Add(true);
            filtersChecked.Add(false);
            filtersChecked.Add(true);
            filtersChecked.Add(true);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
            filtersChecked.Add(false);
            filtersChecked.Add(true);
            filtersChecked.Add(true);
            filtersChecked.Add(true);
        }

        public static void ClearFilters()
        {
            filtersName.Clear();
            filtersChecked.Clear();
        }

        public static void SetFilters(int selectedTabIndex)
        {
            // Without clearing first, a second call would append to the lists, e.g. growing
            // filtersName to 28 entries.
            ClearFilters();
            SetFiltersName();
            // Only index 0 selects the database pattern; any other value, such as 1 or -1, selects
            // the results pattern.
            if (selectedTabIndex == 0)
                SetDatabaseFiltersChecking();
            else
                SetResultsFiltersChecking();
        }
    }
}
