/*
 * Polls a WorkingDirectories object every two seconds and pushes each reading into the shared
 * DriveSpaceData queue, then raises a Running status tick. The loop has no normal exit. A
 * StopRequestException ends it with a stop message. Any other exception posts an all-zero reading
 * and an abort message, so the reader still receives a final chunk.
 */
using System;

using solmerel.NET.Threading;

using NorveBex.Data;

namespace NorveBex.Controls.Forms
{
	public sealed class Thread_WorkingDirectories : ThreadBase
	{
		private const int SLEEP_PERIOD = 2000;
		private DriveSpaceData Data;
		private WorkingDirectories workingDirectories;
		public WorkingDirectories WorkingDirectories
		{
			get { return workingDirectories; }
			set
			{
				lock(this)
				{
					workingDirectories = value;
				}
			}
		}
		
		public Thread_WorkingDirectories(DriveSpaceData d, WorkingDirectories workingDirectories)
		{
			this.Data = d;
			this.workingDirectories = workingDirectories;
		}

		public override int Run()
		{
			try
			{
				while (true)
				{
					Int64 dfree = workingDirectories.WorkingDriveSpace;
					Int64 remainingDiskSpace = dfree;
					// Only space above the reserved minimum counts toward recording time; at or
					// below the minimum the free value is used unchanged.
					if (dfree > Constants.MINIMUM_DISK_SPACE)
					{
						remainingDiskSpace = dfree - Constants.MINIMUM_DISK_SPACE;
					}
					
					// The chunk carries used space, the raw free space and the minutes derived
					// from the reduced value divided by the bytes-per-minute rate.
					Data.AddDataChunk(new DriveSpaceData.DataChunk(workingDirectories.UsedDiskSpace, dfree, (int)Math.Round(remainingDiskSpace / Constants.AVI_BYTES_PER_MINUTE)));
					FireStatusTick(solmerel.NET.Threading.StatusTickArgs.States.Running);

					sleep();
				}
			}
			catch (StopRequestException)
			{
				Data.Message = "DriveSpaceDetect abgebrochen!";

				FireStatusTick(solmerel.NET.Threading.StatusTickArgs.States.Exited, 
					solmerel.NET.Threading.StatusTickArgs.StopExit);
			}
			catch (Exception)
			{
				Data.Message = "DriveSpaceDetect abgebrochen - Fehler beim'm auslesen des Festplatten-Speichers!";
				Data.AddDataChunk(new DriveSpaceData.DataChunk(0, 0, 0));

				FireStatusTick(solmerel.NET.Threading.StatusTickArgs.States.Exited, 
					solmerel.NET.Threading.StatusTickArgs.AbortExit);
			}
			// Reached only after one of the catch blocks runs, so the method returns AbortExit in
			// both cases; the status tick fired in each catch carries the distinct exit code.
			return solmerel.NET.Threading.StatusTickArgs.AbortExit;
		}	
		private void sleep()
		{
			Wait(SLEEP_PERIOD);
		}
	}
}
