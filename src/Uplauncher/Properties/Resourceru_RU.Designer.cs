namespace ObroNo.Uplauncher.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resourceru_RU {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resourceru_RU() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObroNo.Uplauncher.Properties.Resourceru-RU", typeof(Resourceru_RU).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string _account_ {
            get {
                return ResourceManager.GetString("_account_", resourceCulture);
            }
        }
        
        internal static string _addmodfile_ {
            get {
                return ResourceManager.GetString("_addmodfile_", resourceCulture);
            }
        }
        
        internal static string _autoupdate_ {
            get {
                return ResourceManager.GetString("_autoupdate_", resourceCulture);
            }
        }

        internal static string _back_ {
            get {
                return ResourceManager.GetString("_back_", resourceCulture);
            }
        }
        
        internal static string _checkdone_ {
            get {
                return ResourceManager.GetString("_checkdone_", resourceCulture);
            }
        }
        
        internal static string _checkfiles_ {
            get {
                return ResourceManager.GetString("_checkfiles_", resourceCulture);
            }
        }

        internal static string _clear_ {
            get {
                return ResourceManager.GetString("_clear_", resourceCulture);
            }
        }
        
        internal static string _cloud_ {
            get {
                return ResourceManager.GetString("_cloud_", resourceCulture);
            }
        }
        
        internal static string _cloudlogged_ {
            get {
                return ResourceManager.GetString("_cloudlogged_", resourceCulture);
            }
        }

        internal static string _compare_ {
            get {
                return ResourceManager.GetString("_compare_", resourceCulture);
            }
        }
        
        internal static string _createdir_ {
            get {
                return ResourceManager.GetString("_createdir_", resourceCulture);
            }
        }
        
        internal static string _createport_ {
            get {
                return ResourceManager.GetString("_createport_", resourceCulture);
            }
        }
        
        internal static string _creator_ {
            get {
                return ResourceManager.GetString("_creator_", resourceCulture);
            }
        }
        
        internal static string _dbloaderror_ {
            get {
                return ResourceManager.GetString("_dbloaderror_", resourceCulture);
            }
        }
        
        internal static string _debuginit_ {
            get {
                return ResourceManager.GetString("_debuginit_", resourceCulture);
            }
        }
        
        internal static string _deeplog_ {
            get {
                return ResourceManager.GetString("_deeplog_", resourceCulture);
            }
        }
        
        internal static string _defaultgame_ {
            get {
                return ResourceManager.GetString("_defaultgame_", resourceCulture);
            }
        }
        
        internal static string _description_ {
            get {
                return ResourceManager.GetString("_description_", resourceCulture);
            }
        }
        
        internal static string _devicefound_ {
            get {
                return ResourceManager.GetString("_devicefound_", resourceCulture);
            }
        }
        
        internal static string _differentsize_ {
            get {
                return ResourceManager.GetString("_differentsize_", resourceCulture);
            }
        }
        
        internal static string _dirnotexist_ {
            get {
                return ResourceManager.GetString("_dirnotexist_", resourceCulture);
            }
        }
        
        internal static string _discordrpc_ {
            get {
                return ResourceManager.GetString("_discordrpc_", resourceCulture);
            }
        }
        
        internal static string _discovery_ {
            get {
                return ResourceManager.GetString("_discovery_", resourceCulture);
            }
        }
        
        internal static string _download_ {
            get {
                return ResourceManager.GetString("_download_", resourceCulture);
            }
        }
        
        internal static string _downloadcomplete_ {
            get {
                return ResourceManager.GetString("_downloadcomplete_", resourceCulture);
            }
        }
        
        internal static string _downloadfinshed_ {
            get {
                return ResourceManager.GetString("_downloadfinshed_", resourceCulture);
            }
        }
        
        internal static string _downloadfrom_ {
            get {
                return ResourceManager.GetString("_downloadfrom_", resourceCulture);
            }
        }
        
        internal static string _downloads_ {
            get {
                return ResourceManager.GetString("_downloads_", resourceCulture);
            }
        }
        
        internal static string _downloadsize_ {
            get {
                return ResourceManager.GetString("_downloadsize_", resourceCulture);
            }
        }
        
        internal static string _downloadstart_ {
            get {
                return ResourceManager.GetString("_downloadstart_", resourceCulture);
            }
        }
        
        internal static string _downloated_ {
            get {
                return ResourceManager.GetString("_downloated_", resourceCulture);
            }
        }

        internal static string _execute_ {
            get {
                return ResourceManager.GetString("_execute_", resourceCulture);
            }
        }

        internal static string _exit_ {
            get {
                return ResourceManager.GetString("_exit_", resourceCulture);
            }
        }

        internal static string _failedcheck_ {
            get {
                return ResourceManager.GetString("_failedcheck_", resourceCulture);
            }
        }
        
        internal static string _failedreadstream_ {
            get {
                return ResourceManager.GetString("_failedreadstream_", resourceCulture);
            }
        }
        
        internal static string _fileadd_ {
            get {
                return ResourceManager.GetString("_fileadd_", resourceCulture);
            }
        }
        
        internal static string _filechanged_ {
            get {
                return ResourceManager.GetString("_filechanged_", resourceCulture);
            }
        }
        
        internal static string _filechanges_ {
            get {
                return ResourceManager.GetString("_filechanges_", resourceCulture);
            }
        }
        
        internal static string _filecheck_ {
            get {
                return ResourceManager.GetString("_filecheck_", resourceCulture);
            }
        }
        
        internal static string _fileNOK_ {
            get {
                return ResourceManager.GetString("_fileNOK_", resourceCulture);
            }
        }

        internal static string _filenotchanged_ {
            get {
                return ResourceManager.GetString("_filenotchanged_", resourceCulture);
            }
        }
        
        internal static string _fileOK_ {
            get {
                return ResourceManager.GetString("_fileOK_", resourceCulture);
            }
        }
        
        internal static string _filesfolder_ {
            get {
                return ResourceManager.GetString("_filesfolder_", resourceCulture);
            }
        }
        
        internal static string _filesinit_ {
            get {
                return ResourceManager.GetString("_filesinit_", resourceCulture);
            }
        }
        
        internal static string _finshed_ {
            get {
                return ResourceManager.GetString("_finshed_", resourceCulture);
            }
        }
        
        internal static string _gamebuild_ {
            get {
                return ResourceManager.GetString("_gamebuild_", resourceCulture);
            }
        }
        
        internal static string _gameconnected_ {
            get {
                return ResourceManager.GetString("_gameconnected_", resourceCulture);
            }
        }
        
        internal static string _gamedisconnected_ {
            get {
                return ResourceManager.GetString("_gamedisconnected_", resourceCulture);
            }
        }
        
        internal static string _gamemode_ {
            get {
                return ResourceManager.GetString("_gamemode_", resourceCulture);
            }
        }

        internal static string _gamepath_ {
            get {
                return ResourceManager.GetString("_gamepath_", resourceCulture);
            }
        }

        internal static string _home_ {
            get {
                return ResourceManager.GetString("_home_", resourceCulture);
            }
        }
        
        internal static string _igname_ {
            get {
                return ResourceManager.GetString("_igname_", resourceCulture);
            }
        }

        internal static string _info_ {
            get {
                return ResourceManager.GetString("_info_", resourceCulture);
            }
        }
        
        internal static string _installdone_ {
            get {
                return ResourceManager.GetString("_installdone_", resourceCulture);
            }
        }
        
        internal static string _installedsize_ {
            get {
                return ResourceManager.GetString("_installedsize_", resourceCulture);
            }
        }
        
        internal static string _installfile_ {
            get {
                return ResourceManager.GetString("_installfile_", resourceCulture);
            }
        }
        
        internal static string _installing1_ {
            get {
                return ResourceManager.GetString("_installing1_", resourceCulture);
            }
        }
        
        internal static string _installing2_ {
            get {
                return ResourceManager.GetString("_installing2_", resourceCulture);
            }
        }
        
        internal static string _installing3_ {
            get {
                return ResourceManager.GetString("_installing3_", resourceCulture);
            }
        }
        
        internal static string _installing4_ {
            get {
                return ResourceManager.GetString("_installing4_", resourceCulture);
            }
        }
        
        internal static string _installing5_ {
            get {
                return ResourceManager.GetString("_installing5_", resourceCulture);
            }
        }
        
        internal static string _installupdate_ {
            get {
                return ResourceManager.GetString("_installupdate_", resourceCulture);
            }
        }
        
        internal static string _knownas_ {
            get {
                return ResourceManager.GetString("_knownas_", resourceCulture);
            }
        }
        
        internal static string _launchernews_ {
            get {
                return ResourceManager.GetString("_launchernews_", resourceCulture);
            }
        }

        internal static string _listnercrash_ {
            get {
                return ResourceManager.GetString("_listnercrash_", resourceCulture);
            }
        }

        internal static string _localversion_ {
            get {
                return ResourceManager.GetString("_localversion_", resourceCulture);
            }
        }
        
        internal static string _log_ {
            get {
                return ResourceManager.GetString("_log_", resourceCulture);
            }
        }
        
        internal static string _login_ {
            get {
                return ResourceManager.GetString("_login_", resourceCulture);
            }
        }
        
        internal static string _missingfiles_ {
            get {
                return ResourceManager.GetString("_missingfiles_", resourceCulture);
            }
        }
        
        internal static string _modrefresh_ {
            get {
                return ResourceManager.GetString("_modrefresh_", resourceCulture);
            }
        }
        
        internal static string _mymods_ {
            get {
                return ResourceManager.GetString("_mymods_", resourceCulture);
            }
        }
        
        internal static string _name_ {
            get {
                return ResourceManager.GetString("_name_", resourceCulture);
            }
        }
        
        internal static string _nogame_ {
            get {
                return ResourceManager.GetString("_nogame_", resourceCulture);
            }
        }
        
        internal static string _nomods_ {
            get {
                return ResourceManager.GetString("_nomods_", resourceCulture);
            }
        }
        
        internal static string _noresponse_ {
            get {
                return ResourceManager.GetString("_noresponse_", resourceCulture);
            }
        }
        
        internal static string _nostunserver_ {
            get {
                return ResourceManager.GetString("_nostunserver_", resourceCulture);
            }
        }

        internal static string _noupnp_ {
            get {
                return ResourceManager.GetString("_noupnp_", resourceCulture);
            }
        }
        
        internal static string _onlinefiles_ {
            get {
                return ResourceManager.GetString("_onlinefiles_", resourceCulture);
            }
        }

        internal static string _onlinefilesdone_ {
            get {
                return ResourceManager.GetString("_onlinefilesdone_", resourceCulture);
            }
        }
        
        internal static string _onlineversion_ {
            get {
                return ResourceManager.GetString("_onlineversion_", resourceCulture);
            }
        }
        
        internal static string _openfolder_ {
            get {
                return ResourceManager.GetString("_openfolder_", resourceCulture);
            }
        }
        
        internal static string _paging1_ {
            get {
                return ResourceManager.GetString("_paging1_", resourceCulture);
            }
        }
        
        internal static string _password_ {
            get {
                return ResourceManager.GetString("_password_", resourceCulture);
            }
        }
        
        internal static string _pathcreate_ {
            get {
                return ResourceManager.GetString("_pathcreate_", resourceCulture);
            }
        }
        
        internal static string _play_ {
            get {
                return ResourceManager.GetString("_play_", resourceCulture);
            }
        }
        
        internal static string _prepare_ {
            get {
                return ResourceManager.GetString("_prepare_", resourceCulture);
            }
        }
        
        internal static string _reloadfiles_ {
            get {
                return ResourceManager.GetString("_reloadfiles_", resourceCulture);
            }
        }
        
        internal static string _removeport_ {
            get {
                return ResourceManager.GetString("_removeport_", resourceCulture);
            }
        }
        
        internal static string _request_ {
            get {
                return ResourceManager.GetString("_request_", resourceCulture);
            }
        }
        
        internal static string _rpcbutton_ {
            get {
                return ResourceManager.GetString("_rpcbutton_", resourceCulture);
            }
        }
        
        internal static string _rpcdiscovery1_ {
            get {
                return ResourceManager.GetString("_rpcdiscovery1_", resourceCulture);
            }
        }
        
        internal static string _rpcdiscovery2_ {
            get {
                return ResourceManager.GetString("_rpcdiscovery2_", resourceCulture);
            }
        }

        internal static string _rpcoffline_ {
            get {
                return ResourceManager.GetString("_rpcoffline_", resourceCulture);
            }
        }

        internal static string _rpcoffline1_ {
            get {
                return ResourceManager.GetString("_rpcoffline1_", resourceCulture);
            }
        }
        
        internal static string _rpconline_ {
            get {
                return ResourceManager.GetString("_rpconline_", resourceCulture);
            }
        }
        
        internal static string _rpcsettings1_ {
            get {
                return ResourceManager.GetString("_rpcsettings1_", resourceCulture);
            }
        }
        
        internal static string _rpcsettings2_ {
            get {
                return ResourceManager.GetString("_rpcsettings2_", resourceCulture);
            }
        }
        
        internal static string _rpcstarted_ {
            get {
                return ResourceManager.GetString("_rpcstarted_", resourceCulture);
            }
        }
        
        internal static string _rpcupdate1_ {
            get {
                return ResourceManager.GetString("_rpcupdate1_", resourceCulture);
            }
        }
        
        internal static string _rpcupdate2_ {
            get {
                return ResourceManager.GetString("_rpcupdate2_", resourceCulture);
            }
        }
        
        internal static string _run_ {
            get {
                return ResourceManager.GetString("_run_", resourceCulture);
            }
        }

        internal static string _runtime_ {
            get {
                return ResourceManager.GetString("_runtime_", resourceCulture);
            }
        }
        
        internal static string _searchlocalfiles_ {
            get {
                return ResourceManager.GetString("_searchlocalfiles_", resourceCulture);
            }
        }
        
        internal static string _select_ {
            get {
                return ResourceManager.GetString("_select_", resourceCulture);
            }
        }
        
        internal static string _selectgame_ {
            get {
                return ResourceManager.GetString("_selectgame_", resourceCulture);
            }
        }
        
        internal static string _serverstate_ {
            get {
                return ResourceManager.GetString("_serverstate_", resourceCulture);
            }
        }
        
        internal static string _services_ {
            get {
                return ResourceManager.GetString("_services_", resourceCulture);
            }
        }
        
        internal static string _setconnection_ {
            get {
                return ResourceManager.GetString("_setconnection_", resourceCulture);
            }
        }
        
        internal static string _settings_ {
            get {
                return ResourceManager.GetString("_settings_", resourceCulture);
            }
        }
        
        internal static string _skipp_ {
            get {
                return ResourceManager.GetString("_skipp_", resourceCulture);
            }
        }
        
        internal static string _startcheck_ {
            get {
                return ResourceManager.GetString("_startcheck_", resourceCulture);
            }
        }
        
        internal static string _startstun_ {
            get {
                return ResourceManager.GetString("_startstun_", resourceCulture);
            }
        }
        
        internal static string _stintest1error_ {
            get {
                return ResourceManager.GetString("_stintest1error_", resourceCulture);
            }
        }
        
        internal static string _stunblocked_ {
            get {
                return ResourceManager.GetString("_stunblocked_", resourceCulture);
            }
        }
        
        internal static string _stunfailed_ {
            get {
                return ResourceManager.GetString("_stunfailed_", resourceCulture);
            }
        }
        
        internal static string _stunfailedbind_ {
            get {
                return ResourceManager.GetString("_stunfailedbind_", resourceCulture);
            }
        }
        
        internal static string _stunreceive_ {
            get {
                return ResourceManager.GetString("_stunreceive_", resourceCulture);
            }
        }
        
        internal static string _stunresult_ {
            get {
                return ResourceManager.GetString("_stunresult_", resourceCulture);
            }
        }
        
        internal static string _stunsend_ {
            get {
                return ResourceManager.GetString("_stunsend_", resourceCulture);
            }
        }

        internal static string _update_ {
            get {
                return ResourceManager.GetString("_update_", resourceCulture);
            }
        }
        
        internal static string _updates_ {
            get {
                return ResourceManager.GetString("_updates_", resourceCulture);
            }
        }
        
        internal static string _upload_ {
            get {
                return ResourceManager.GetString("_upload_", resourceCulture);
            }
        }
        
        internal static string _upnp_ {
            get {
                return ResourceManager.GetString("_upnp_", resourceCulture);
            }
        }
        
        internal static string _upnpdone_ {
            get {
                return ResourceManager.GetString("_upnpdone_", resourceCulture);
            }
        }
        
        internal static string _upnpsearch_ {
            get {
                return ResourceManager.GetString("_upnpsearch_", resourceCulture);
            }
        }
        
        internal static string _version_ {
            get {
                return ResourceManager.GetString("_version_", resourceCulture);
            }
        }
        
        internal static string _waitforgame_ {
            get {
                return ResourceManager.GetString("_waitforgame_", resourceCulture);
            }
        }
        
        internal static string _webnews_ {
            get {
                return ResourceManager.GetString("_webnews_", resourceCulture);
            }
        }
    }
}
