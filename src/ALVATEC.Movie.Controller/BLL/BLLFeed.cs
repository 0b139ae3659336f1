/*
 * Holds the channel list for a feed and lets callers reorder it in place. The list comes from
 * AccessChannel.selectData on the first read of ListChannel and is then kept in the instance, so
 * later reads and sorts all work on that same list. The public constructor triggers the fetch at
 * once, while the protected one defers it. Sorting is exposed as write-only properties: assigning
 * ASC or DESC to OrderByName or OrderById reorders the cached list, and any other value leaves it
 * unchanged.
 */
using System;
using System.Collections.Generic;

using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Enum;
using ALVATEC.Movie.Model.Interface;

using ALVATEC.Movie.Controller.DAL;

namespace ALVATEC.Movie.Controller.BLL
{
    /// <summary>
    /// class that's offer BLL for Feed object
    /// in it you'll be able to employ the list of channel
    /// </summary>
    public class BLLFeed : BLLHelper
    {
        /// <summary>
        /// Null until the first load; once set, it is not fetched again for the life of the
        /// instance.
        /// </summary>
        private List<DataChannel> _listDataChannel;

        protected BLLFeed()
        {
            _listDataChannel = null;
        }
        public BLLFeed(IConnection connection) : base(connection)
        {
            // Reading the property here loads the list eagerly, so an exception from selectData
            // propagates out of the constructor.
            _listDataChannel = ListChannel;
        }

        public List<DataChannel> ListChannel
        {
            get
            {
                if (_listDataChannel == null)
                {
                    _listDataChannel = AccessChannel.selectData();
                }

                return _listDataChannel;
            }
        }
        public EnumOrderBy OrderByName
        {
            set
            {
                if (value == EnumOrderBy.ASC)
                {
                    ListChannel.Sort((DataChannel first, DataChannel second) =>
                    {
                        return first.Name.CompareTo(second.Name);
                    });
                }
                else if (value == EnumOrderBy.DESC)
                {
                    // The descending comparer flips the sign of CompareTo: for "Alpha" and "Beta"
                    // CompareTo is negative, the lambda returns 1, and "Beta" is placed first.
                    // Equal names return 0, and because List.Sort is not stable their relative
                    // order may change.
                    ListChannel.Sort((DataChannel first, DataChannel second) =>
                    {
                        int compare = first.Name.CompareTo(second.Name);

                        if (compare > 0)
                            return -1;
                        else if (compare < 0)
                            return 1;

                        return 0;
                    });
                }
            }
        }
        public EnumOrderBy OrderById
        {
            set
            {
                if (value == EnumOrderBy.ASC)
                {
                    ListChannel.Sort((DataChannel first, DataChannel second) =>
                    {
                        return first.Id.CompareTo(second.Id);
                    });
                }
                else if (value == EnumOrderBy.DESC)
                {
                    // Same sign inversion applied to ids, so ids 3 and 7 end up ordered 7, 3.
                    ListChannel.Sort((DataChannel first, DataChannel second) =>
                    {
                        int compare = first.Id.CompareTo(second.Id);

                        if (compare > 0)
                            return -1;
                        else if (compare < 0)
                            return 1;

                        return 0;
                    });
                }
            }
        }
    }
}
