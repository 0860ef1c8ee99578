/*
 * Exception for when no cache hosts are found; ToString returns a fixed message instead of
 * exception details.
 */
using System;

namespace RenleDor.SharePoint.AppFabric.Exceptions
{
   public class SPDistributedCacheWrapperNoService:ApplicationException
    {
       public override string ToString()
       {
           return "This exception occurs when no SharePoint server is running the Distributed Cache Service";
       }
    }
}
