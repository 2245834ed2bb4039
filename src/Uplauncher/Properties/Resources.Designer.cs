namespace ObroNo.Uplauncher.Properties
{
    using System;
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObroNo.Uplauncher.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _account_ {
            get {
                return ResourceManager.GetString("_account_", resourceCulture);
            }
        }
        
        public static string _addmodfile_ {
            get {
                return ResourceManager.GetString("_addmodfile_", resourceCulture);
            }
        }
        
        public static string _autoupdate_ {
            get {
                return ResourceManager.GetString("_autoupdate_", resourceCulture);
            }
        }
        
        public static string _back_ {
            get {
                return ResourceManager.GetString("_back_", resourceCulture);
            }
        }
        
        public static string _checkdone_ {
            get {
                return ResourceManager.GetString("_checkdone_", resourceCulture);
            }
        }
        
        public static string _checkfiles_ {
            get {
                return ResourceManager.GetString("_checkfiles_", resourceCulture);
            }
        }
        
        public static string _clear_ {
            get {
                return ResourceManager.GetString("_clear_", resourceCulture);
            }
        }
        
        public static string _cloud_ {
            get {
                return ResourceManager.GetString("_cloud_", resourceCulture);
            }
        }
        
        public static string _cloudlogged_ {
            get {
                return ResourceManager.GetString("_cloudlogged_", resourceCulture);
            }
        }
        
        public static string _compare_ {
            get {
                return ResourceManager.GetString("_compare_", resourceCulture);
            }
        }
        
        public static string _createdir_ {
            get {
                return ResourceManager.GetString("_createdir_", resourceCulture);
            }
        }
        
        public static string _createport_ {
            get {
                return ResourceManager.GetString("_createport_", resourceCulture);
            }
        }
        
        public static string _creator_ {
            get {
                return ResourceManager.GetString("_creator_", resourceCulture);
            }
        }
        
        public static string _dbloaderror_ {
            get {
                return ResourceManager.GetString("_dbloaderror_", resourceCulture);
            }
        }
        
        public static string _debuginit_ {
            get {
                return ResourceManager.GetString("_debuginit_", resourceCulture);
            }
        }
        
        public static string _deeplog_ {
            get {
                return ResourceManager.GetString("_deeplog_", resourceCulture);
            }
        }
        
        public static string _defaultgame_ {
            get {
                return ResourceManager.GetString("_defaultgame_", resourceCulture);
            }
        }
        
        public static string _deinstalldone_ {
            get {
                return ResourceManager.GetString("_deinstalldone_", resourceCulture);
            }
        }
        
        public static string _deinstallfailed_ {
            get {
                return ResourceManager.GetString("_deinstallfailed_", resourceCulture);
            }
        }
        
        public static string _description_ {
            get {
                return ResourceManager.GetString("_description_", resourceCulture);
            }
        }
        
        public static string _devicefound_ {
            get {
                return ResourceManager.GetString("_devicefound_", resourceCulture);
            }
        }
        
        public static string _differentsize_ {
            get {
                return ResourceManager.GetString("_differentsize_", resourceCulture);
            }
        }
        
        public static string _dirnotexist_ {
            get {
                return ResourceManager.GetString("_dirnotexist_", resourceCulture);
            }
        }
        
        public static string _discordrpc_ {
            get {
                return ResourceManager.GetString("_discordrpc_", resourceCulture);
            }
        }
        
        public static string _discovery_ {
            get {
                return ResourceManager.GetString("_discovery_", resourceCulture);
            }
        }
        
        public static string _download_ {
            get {
                return ResourceManager.GetString("_download_", resourceCulture);
            }
        }
        
        public static string _downloadcomplete_ {
            get {
                return ResourceManager.GetString("_downloadcomplete_", resourceCulture);
            }
        }
        
        public static string _downloadfinshed_ {
            get {
                return ResourceManager.GetString("_downloadfinshed_", resourceCulture);
            }
        }
        
        public static string _downloadfrom_ {
            get {
                return ResourceManager.GetString("_downloadfrom_", resourceCulture);
            }
        }
        
        public static string _downloads_ {
            get {
                return ResourceManager.GetString("_downloads_", resourceCulture);
            }
        }
        
        public static string _downloadsize_ {
            get {
                return ResourceManager.GetString("_downloadsize_", resourceCulture);
            }
        }
        
        public static string _downloadstart_ {
            get {
                return ResourceManager.GetString("_downloadstart_", resourceCulture);
            }
        }
        
        public static string _downloated_ {
            get {
                return ResourceManager.GetString("_downloated_", resourceCulture);
            }
        }
        
        public static string _execute_ {
            get {
                return ResourceManager.GetString("_execute_", resourceCulture);
            }
        }
        
        public static string _exit_ {
            get {
                return ResourceManager.GetString("_exit_", resourceCulture);
            }
        }
        
        public static string _failedcheck_ {
            get {
                return ResourceManager.GetString("_failedcheck_", resourceCulture);
            }
        }
        
        public static string _failedreadstream_ {
            get {
                return ResourceManager.GetString("_failedreadstream_", resourceCulture);
            }
        }
        
        public static string _fileadd_ {
            get {
                return ResourceManager.GetString("_fileadd_", resourceCulture);
            }
        }
        
        public static string _filechanged_ {
            get {
                return ResourceManager.GetString("_filechanged_", resourceCulture);
            }
        }
        
        public static string _filechanges_ {
            get {
                return ResourceManager.GetString("_filechanges_", resourceCulture);
            }
        }
        
        public static string _filecheck_ {
            get {
                return ResourceManager.GetString("_filecheck_", resourceCulture);
            }
        }
        
        public static string _fileNOK_ {
            get {
                return ResourceManager.GetString("_fileNOK_", resourceCulture);
            }
        }
        
        public static string _filenotchanged_ {
            get {
                return ResourceManager.GetString("_filenotchanged_", resourceCulture);
            }
        }
        
        public static string _fileOK_ {
            get {
                return ResourceManager.GetString("_fileOK_", resourceCulture);
            }
        }
        
        public static string _filesfolder_ {
            get {
                return ResourceManager.GetString("_filesfolder_", resourceCulture);
            }
        }
        
        public static string _filesinit_ {
            get {
                return ResourceManager.GetString("_filesinit_", resourceCulture);
            }
        }
        
        public static string _finshed_ {
            get {
                return ResourceManager.GetString("_finshed_", resourceCulture);
            }
        }
        
        public static string _gamebuild_ {
            get {
                return ResourceManager.GetString("_gamebuild_", resourceCulture);
            }
        }
        
        public static string _gamechoice_ {
            get {
                return ResourceManager.GetString("_gamechoice_", resourceCulture);
            }
        }
        
        public static string _gameconnected_ {
            get {
                return ResourceManager.GetString("_gameconnected_", resourceCulture);
            }
        }
        
        public static string _gamedisconnected_ {
            get {
                return ResourceManager.GetString("_gamedisconnected_", resourceCulture);
            }
        }
        
        public static string _gamemode_ {
            get {
                return ResourceManager.GetString("_gamemode_", resourceCulture);
            }
        }
        
        public static string _gamepath_ {
            get {
                return ResourceManager.GetString("_gamepath_", resourceCulture);
            }
        }
        
        public static string _home_ {
            get {
                return ResourceManager.GetString("_home_", resourceCulture);
            }
        }
        
        public static string _igname_ {
            get {
                return ResourceManager.GetString("_igname_", resourceCulture);
            }
        }
        
        public static string _info_ {
            get {
                return ResourceManager.GetString("_info_", resourceCulture);
            }
        }
        
        public static string _installdone_ {
            get {
                return ResourceManager.GetString("_installdone_", resourceCulture);
            }
        }
        
        public static string _installedsize_ {
            get {
                return ResourceManager.GetString("_installedsize_", resourceCulture);
            }
        }
        
        public static string _installfile_ {
            get {
                return ResourceManager.GetString("_installfile_", resourceCulture);
            }
        }
        
        public static string _installing1_ {
            get {
                return ResourceManager.GetString("_installing1_", resourceCulture);
            }
        }
        
        public static string _installing2_ {
            get {
                return ResourceManager.GetString("_installing2_", resourceCulture);
            }
        }
        
        public static string _installing3_ {
            get {
                return ResourceManager.GetString("_installing3_", resourceCulture);
            }
        }
        
        public static string _installing4_ {
            get {
                return ResourceManager.GetString("_installing4_", resourceCulture);
            }
        }
        
        public static string _installing5_ {
            get {
                return ResourceManager.GetString("_installing5_", resourceCulture);
            }
        }
        
        public static string _installupdate_ {
            get {
                return ResourceManager.GetString("_installupdate_", resourceCulture);
            }
        }
        
        public static string _knownas_ {
            get {
                return ResourceManager.GetString("_knownas_", resourceCulture);
            }
        }
        
        public static string _lastnews_ {
            get {
                return ResourceManager.GetString("_lastnews_", resourceCulture);
            }
        }
        
        public static string _launchernews_ {
            get {
                return ResourceManager.GetString("_launchernews_", resourceCulture);
            }
        }
        
        public static string _launcherupdateinprogress_ {
            get {
                return ResourceManager.GetString("_launcherupdateinprogress_", resourceCulture);
            }
        }
        
        public static string _listnercrash_ {
            get {
                return ResourceManager.GetString("_listnercrash_", resourceCulture);
            }
        }
        
        public static string _localversion_ {
            get {
                return ResourceManager.GetString("_localversion_", resourceCulture);
            }
        }
        
        public static string _log_ {
            get {
                return ResourceManager.GetString("_log_", resourceCulture);
            }
        }
        
        public static string _login_ {
            get {
                return ResourceManager.GetString("_login_", resourceCulture);
            }
        }
        
        public static string _missingfiles_ {
            get {
                return ResourceManager.GetString("_missingfiles_", resourceCulture);
            }
        }
        
        public static string _modinstalled_ {
            get {
                return ResourceManager.GetString("_modinstalled_", resourceCulture);
            }
        }
        
        public static string _modmanager_ {
            get {
                return ResourceManager.GetString("_modmanager_", resourceCulture);
            }
        }
        
        public static string _modrefresh_ {
            get {
                return ResourceManager.GetString("_modrefresh_", resourceCulture);
            }
        }
        
        public static string _mymods_ {
            get {
                return ResourceManager.GetString("_mymods_", resourceCulture);
            }
        }
        
        public static string _name_ {
            get {
                return ResourceManager.GetString("_name_", resourceCulture);
            }
        }
        
        public static string _no_ {
            get {
                return ResourceManager.GetString("_no_", resourceCulture);
            }
        }
        
        public static string _nogame_ {
            get {
                return ResourceManager.GetString("_nogame_", resourceCulture);
            }
        }
        
        public static string _nomods_ {
            get {
                return ResourceManager.GetString("_nomods_", resourceCulture);
            }
        }
        
        public static string _noresponse_ {
            get {
                return ResourceManager.GetString("_noresponse_", resourceCulture);
            }
        }
        
        public static string _nostunserver_ {
            get {
                return ResourceManager.GetString("_nostunserver_", resourceCulture);
            }
        }
        
        public static string _noupnp_ {
            get {
                return ResourceManager.GetString("_noupnp_", resourceCulture);
            }
        }
        
        public static string _onlinefiles_ {
            get {
                return ResourceManager.GetString("_onlinefiles_", resourceCulture);
            }
        }
        
        public static string _onlinefilesdone_ {
            get {
                return ResourceManager.GetString("_onlinefilesdone_", resourceCulture);
            }
        }
        
        public static string _onlineversion_ {
            get {
                return ResourceManager.GetString("_onlineversion_", resourceCulture);
            }
        }
        
        public static string _openfolder_ {
            get {
                return ResourceManager.GetString("_openfolder_", resourceCulture);
            }
        }
        
        public static string _packeddeinstall_ {
            get {
                return ResourceManager.GetString("_packeddeinstall_", resourceCulture);
            }
        }
        
        public static string _packedgame_ {
            get {
                return ResourceManager.GetString("_packedgame_", resourceCulture);
            }
        }
        
        public static string _paging1_ {
            get {
                return ResourceManager.GetString("_paging1_", resourceCulture);
            }
        }
        
        public static string _password_ {
            get {
                return ResourceManager.GetString("_password_", resourceCulture);
            }
        }
        
        public static string _pathcreate_ {
            get {
                return ResourceManager.GetString("_pathcreate_", resourceCulture);
            }
        }
        
        public static string _play_ {
            get {
                return ResourceManager.GetString("_play_", resourceCulture);
            }
        }
        
        public static string _prepare_ {
            get {
                return ResourceManager.GetString("_prepare_", resourceCulture);
            }
        }
        
        public static string _reloadfiles_ {
            get {
                return ResourceManager.GetString("_reloadfiles_", resourceCulture);
            }
        }
        
        public static string _removeport_ {
            get {
                return ResourceManager.GetString("_removeport_", resourceCulture);
            }
        }
        
        public static string _request_ {
            get {
                return ResourceManager.GetString("_request_", resourceCulture);
            }
        }
        
        public static string _rpcbutton_ {
            get {
                return ResourceManager.GetString("_rpcbutton_", resourceCulture);
            }
        }
        
        public static string _rpcdiscovery1_ {
            get {
                return ResourceManager.GetString("_rpcdiscovery1_", resourceCulture);
            }
        }
        
        public static string _rpcdiscovery2_ {
            get {
                return ResourceManager.GetString("_rpcdiscovery2_", resourceCulture);
            }
        }
        
        public static string _rpcoffline_ {
            get {
                return ResourceManager.GetString("_rpcoffline_", resourceCulture);
            }
        }
        
        public static string _rpcoffline1_ {
            get {
                return ResourceManager.GetString("_rpcoffline1_", resourceCulture);
            }
        }
        
        public static string _rpconline_ {
            get {
                return ResourceManager.GetString("_rpconline_", resourceCulture);
            }
        }
        
        public static string _rpcsettings1_ {
            get {
                return ResourceManager.GetString("_rpcsettings1_", resourceCulture);
            }
        }
        
        public static string _rpcsettings2_ {
            get {
                return ResourceManager.GetString("_rpcsettings2_", resourceCulture);
            }
        }
        
        public static string _rpcstarted_ {
            get {
                return ResourceManager.GetString("_rpcstarted_", resourceCulture);
            }
        }
        
        public static string _rpcupdate1_ {
            get {
                return ResourceManager.GetString("_rpcupdate1_", resourceCulture);
            }
        }
        
        public static string _rpcupdate2_ {
            get {
                return ResourceManager.GetString("_rpcupdate2_", resourceCulture);
            }
        }
        
        public static string _run_ {
            get {
                return ResourceManager.GetString("_run_", resourceCulture);
            }
        }
        
        public static string _runtime_ {
            get {
                return ResourceManager.GetString("_runtime_", resourceCulture);
            }
        }
        
        public static string _searchlocalfiles_ {
            get {
                return ResourceManager.GetString("_searchlocalfiles_", resourceCulture);
            }
        }
        
        public static string _select_ {
            get {
                return ResourceManager.GetString("_select_", resourceCulture);
            }
        }
        
        public static string _selectgame_ {
            get {
                return ResourceManager.GetString("_selectgame_", resourceCulture);
            }
        }
        
        public static string _serverstate_ {
            get {
                return ResourceManager.GetString("_serverstate_", resourceCulture);
            }
        }
        
        public static string _serverstateoffline_ {
            get {
                return ResourceManager.GetString("_serverstateoffline_", resourceCulture);
            }
        }
        
        public static string _serverstateonline_ {
            get {
                return ResourceManager.GetString("_serverstateonline_", resourceCulture);
            }
        }
        
        public static string _services_ {
            get {
                return ResourceManager.GetString("_services_", resourceCulture);
            }
        }
        
        public static string _setconnection_ {
            get {
                return ResourceManager.GetString("_setconnection_", resourceCulture);
            }
        }
        
        public static string _settings_ {
            get {
                return ResourceManager.GetString("_settings_", resourceCulture);
            }
        }
        
        public static string _skipp_ {
            get {
                return ResourceManager.GetString("_skipp_", resourceCulture);
            }
        }
        
        public static string _startcheck_ {
            get {
                return ResourceManager.GetString("_startcheck_", resourceCulture);
            }
        }
        
        public static string _startstun_ {
            get {
                return ResourceManager.GetString("_startstun_", resourceCulture);
            }
        }
        
        public static string _stintest1error_ {
            get {
                return ResourceManager.GetString("_stintest1error_", resourceCulture);
            }
        }
        
        public static string _stopupdate_ {
            get {
                return ResourceManager.GetString("_stopupdate_", resourceCulture);
            }
        }
        
        public static string _stunblocked_ {
            get {
                return ResourceManager.GetString("_stunblocked_", resourceCulture);
            }
        }
        
        public static string _stunfailed_ {
            get {
                return ResourceManager.GetString("_stunfailed_", resourceCulture);
            }
        }
        
        public static string _stunfailedbind_ {
            get {
                return ResourceManager.GetString("_stunfailedbind_", resourceCulture);
            }
        }
        
        public static string _stunreceive_ {
            get {
                return ResourceManager.GetString("_stunreceive_", resourceCulture);
            }
        }
        
        public static string _stunresult_ {
            get {
                return ResourceManager.GetString("_stunresult_", resourceCulture);
            }
        }
        
        public static string _stunsend_ {
            get {
                return ResourceManager.GetString("_stunsend_", resourceCulture);
            }
        }
        
        public static string _unpackedgame_ {
            get {
                return ResourceManager.GetString("_unpackedgame_", resourceCulture);
            }
        }
        
        public static string _update_ {
            get {
                return ResourceManager.GetString("_update_", resourceCulture);
            }
        }
        
        public static string _updates_ {
            get {
                return ResourceManager.GetString("_updates_", resourceCulture);
            }
        }
        
        public static string _upload_ {
            get {
                return ResourceManager.GetString("_upload_", resourceCulture);
            }
        }
        
        public static string _upnp_ {
            get {
                return ResourceManager.GetString("_upnp_", resourceCulture);
            }
        }
        
        public static string _upnpdone_ {
            get {
                return ResourceManager.GetString("_upnpdone_", resourceCulture);
            }
        }
        
        public static string _upnpsearch_ {
            get {
                return ResourceManager.GetString("_upnpsearch_", resourceCulture);
            }
        }
        
        public static string _version_ {
            get {
                return ResourceManager.GetString("_version_", resourceCulture);
            }
        }
        
        public static string _waitforgame_ {
            get {
                return ResourceManager.GetString("_waitforgame_", resourceCulture);
            }
        }
        
        public static string _webnews_ {
            get {
                return ResourceManager.GetString("_webnews_", resourceCulture);
            }
        }
        
        public static string _yes_ {
            get {
                return ResourceManager.GetString("_yes_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] GamePC {
            get {
                object obj = ResourceManager.GetObject("GamePC", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] ObroNo_Replacer {
            get {
                object obj = ResourceManager.GetObject("ObroNo_Replacer", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] runner {
            get {
                object obj = ResourceManager.GetObject("runner", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        public static byte[] runner1 {
            get {
                object obj = ResourceManager.GetObject("runner1", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
