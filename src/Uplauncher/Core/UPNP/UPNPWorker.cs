/*
 * Opens a port mapping on a UPnP or NAT-PMP router at startup and removes it at shutdown, using
 * Open.Nat discovery. InitUPNP checks the user setting and, when UPnP is enabled, raises a search
 * event and starts SetupNat, which discovers devices and asks each in turn to create the mapping
 * until one succeeds, then starts a STUN test on a background thread. Each step is reported
 * through the static NatChange event, with UPNPEvent objects built by CreateEvent, and appended to
 * the shared UpnPLog list. RemoveNat saves the database, discovers devices again, deletes the
 * mapping on each one, then writes the buffered log out through Log.PrintNat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Open.Nat;
using ObroNo.Stunclient.StunLib;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Properties;
using System.Threading;

namespace ObroNo.Uplauncher.Core.UPNP
{
    partial class UPNPWorker
    {
        /// <summary>
        /// InitUPNP sets this to true on both the disabled and enabled paths, before any mapping is
        /// tried, so it marks that initialization has started rather than that a port is open.
        /// </summary>
        public static bool IsRunning { get; private set; } = false;
        /// <summary>
        /// The buffered NAT log that InitUPNP, StunWorker and RemoveNat add to.
        /// </summary>
        public static List<string> UpnPLog = new List<string>();

        /// <summary>
        /// The sender is null because the event and its raiser are static, and subscribers receive
        /// the UPNPEvent as the event args.
        /// </summary>
        internal static void OnStateChange(UPNPEvent e)
        {
            NatChange?.Invoke(null, e);
        }

        public static void InitUPNP()
        {
            try
            {
                MainWindow.Instance.Work(true);
                if (Database.p2Database.Usersettings.UpnpWorker == false)
                {
                    Log.Print("Upnp Disabled skip");
                    MainWindow.Instance.Work(false);
                    IsRunning = true;
                    // The STUN test still runs with UPnP disabled. IsBackground keeps this thread
                    // from holding the process open at exit.
                    new Thread(() => StunWorker.TestStun(0)){IsBackground = true}.Start();
                    return;
                }
                MainWindow.Instance.Work(true);
                IsRunning = true;
                UpnPLog.Add("Create Mapping Intern:8889 Extern:8889 Name:TDU2");
                OnStateChange(CreateEvent(Resources._upnpsearch_));
                // This call is started without await, and SetupNat's first step is an await, so
                // InitUPNP returns at once while discovery continues. SetupNat catches its own
                // exceptions.
                SetupNat();

            }
            catch (Exception ex)
            {
                Log.Print("Failed Init UNP Worker: " + ex.Message);
            }
            
        }

        private static async Task SetupNat()
        {
            await Task.Delay(1000);
            try
            {
                // This token cancels discovery across both UPnP and NAT-PMP after 4 seconds.
                var cancelationToken = new CancellationTokenSource(
                    TimeSpan.FromSeconds(4));

                var devices = await Natdiscoverer.DiscoverDevicesAsync(PortMapper.Upnp | PortMapper.Pmp,
                    cancelationToken);
                if (devices == null)
                {
                    OnStateChange(CreateEvent(Resources._noupnp_, Status.Failed));
                    UpnPLog.Add("No device found that supports Upnp or Pmp");
                    return;
                }

                OnStateChange(CreateEvent(string.Format(Resources._devicefound_, devices.Count()), Status.Searching));
                UpnPLog.Add(devices.Count() + " Devices Found");

                await Task.Delay(2000);

                // Devices are tried in discovery order and the loop breaks at the first successful
                // mapping, so at most one device gets the port. A MappingException moves on to the
                // next device.
                foreach (var device in devices)
                {
                    try
                    {
                        UpnPLog.Add("Try Portforwarding on: " + device);
                        OnStateChange(CreateEvent(string.Format(Resources._createport_, device), Status.Started));
                        await Task.Delay(1000);
                        await device.CreatePortMapAsync(PortMapping);
                        OnStateChange(CreateEvent(Resources._upnpdone_, Status.Forwardet));
                        break;
                    }
                    catch (MappingException ex)
                    {
                        // The failure is reported with HasError set, Status changed to Failed, and
                        // the device's error code and text copied from the exception, so
                        // subscribers can tell which device refused.
                        var er = CreateEvent("Portforwarding Done!" + device, Status.Forwardet);
                        er.MappingDevice = device.ToString();
                        er.ErrorCode = ex.ErrorCode;
                        er.ErrorText = ex.ErrorText;
                        er.Message = ex.Message;
                        er.NatDeviceDevice = device;
                        er.HasError = true;
                        er.Status = Status.Failed;
                        OnStateChange(er);

                        UpnPLog.Add("Portforwarding Failed! " + device);
                        UpnPLog.Add("Code: " + ex.ErrorCode);
                        UpnPLog.Add("Text: " + ex.ErrorText);
                        UpnPLog.Add("Message: " + ex.Message);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.Print("Failed Set Rule: " + ex.Message);
            }

            // This code is reached after a success, after every device has failed, or after a
            // caught exception, and in each of these cases the STUN test starts and Work(false)
            // runs.
            new Thread(() => StunWorker.TestStun(0)){IsBackground = true}.Start();
            MainWindow.Instance.Work(false);
        }

        /// <summary>
        /// Fires for each discovery, mapping and removal step. Handlers must cast the EventArgs to
        /// UPNPEvent to read the NAT fields.
        /// </summary>
        public static event EventHandler NatChange;

        /// <summary>
        /// The exit caller awaits this and then shuts the launcher down, whichever path ran.
        /// </summary>
        public static async Task RemoveNat()
        {
            MainWindow.Instance.Work(true);
            // The save happens before the setting check, so the database is written at exit even
            // when UPnP is disabled.
            Database.SaveDatabase();
            if (Database.p2Database.Usersettings.UpnpWorker == false)
            {
                Log.Print("Upnp Disabled skip");
                return;
            }

            try
            {
                var cancelationToken = new CancellationTokenSource(
                    TimeSpan.FromSeconds(4));

                var devices = await Natdiscoverer.DiscoverDevicesAsync(PortMapper.Upnp | PortMapper.Pmp,
                    cancelationToken);
                if (devices == null)
                {
                    UpnPLog.Add(Resources._noupnp_);
                    OnStateChange(CreateEvent("No device found that supports Upnp or Pmp", Status.Failed));
                    return;
                }

                OnStateChange(CreateEvent(devices.Count() + " Devices Found", Status.Searching));
                UpnPLog.Add(devices.Count() + " Devices Found");

                MainWindow.Instance.Work(true);

                // Unlike SetupNat, this loop has no break. The mapping is deleted from every
                // discovered device, and a failure on one device is logged before the loop
                // continues.
                foreach (var device in devices)
                {
                    try
                    {
                        UpnPLog.Add("Try to Remove Portforwarding on: " + device);
                        OnStateChange(CreateEvent(string.Format(Resources._removeport_, device),
                            Status.Started));
                        await device.DeletePortMapAsync(PortMapping);
                        UpnPLog.Add("Remove Portforwarding Done! " + device);
                        OnStateChange(CreateEvent(
                            Resources._upnpdone_ + device,
                            Status.Forwardet));
                    }
                    catch (MappingException ex)
                    {
                        var er = CreateEvent("Remove Portforwarding Failed! " + device,
                            Status.Forwardet);
                        er.MappingDevice = device.ToString();
                        er.ErrorCode = ex.ErrorCode;
                        er.ErrorText = ex.ErrorText;
                        er.Message = ex.Message;
                        er.NatDeviceDevice = device;
                        er.HasError = true;
                        er.Status = Status.Failed;
                        OnStateChange(er);

                        UpnPLog.Add("Remove Portforwarding Failed! " + device);
                        UpnPLog.Add("Code: " + ex.ErrorCode);
                        UpnPLog.Add("Text: " + ex.ErrorText);
                        UpnPLog.Add("Message: " + ex.Message);
                    }

                }

                // This writes out the whole buffered UpnPLog, including entries added by InitUPNP
                // and SetupNat, after the removal loop. The list is not cleared afterwards.
                for (int i = 0; i < UpnPLog.Count; i++)
                {
                    Log.PrintNat(UpnPLog[i]);
                }

                MainWindow.Instance.Work(false);

            }
            catch (Exception ex)
            {
                Log.Print("Failed Remove Upnp Rule, Check nat Log: " + ex.Message);
            }
        }

        /// <summary>
        /// Every event reports port 8889 for both the public and the private side and has
        /// Status.Init unless a status is passed. Callers then change fields such as Status and
        /// HasError on the returned object.
        /// </summary>
        internal static UPNPEvent CreateEvent(string Message, Status status = Status.Init, string Error = null)
        {
            return new UPNPEvent
            {
                Message = Message,
                ErrorText = Error,
                PublicPort = 8889,
                PrivatePort = 8889,
                Status = status
            };
        }
    }
}
